/*
 * Event recording an optional tick timestamp and an optional index; either may be null.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class SyncMarkModel : EventBase
	{
		public long? DateTimeTicks { get; set; }

		public long? Index { get; set; }
	}
}
