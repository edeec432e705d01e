/*
 * Event carrying a training identifier on top of the inherited version, application and info
 * metadata.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class ChangeTrainingModel : EventBase
	{
		public long TrainId { get; set; }
	}
}
