/*
 * Event linking a training identifier to an origin signature value.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class TrainingEventModel : EventBase
	{
		public long OriginSig { get; set; }

		public long TrainingId { get; set; }
	}
}
