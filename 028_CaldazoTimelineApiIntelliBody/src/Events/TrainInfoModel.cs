/*
 * Event carrying a location string on top of the shared event metadata.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class TrainInfoModel : EventBase
	{
		public string Location { get; set; }
	}
}
