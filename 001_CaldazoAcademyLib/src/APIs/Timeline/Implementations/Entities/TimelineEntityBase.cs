/*
 * Abstract base for timeline entities: each subclass decides in Flush how its pending state is
 * pushed through an IntelliBodyClient.
 */
using Caldazo.Academy.Lib.APIs.Timeline.Interfaces.Entities;
using Caldazo.Timeline.Api.IntelliBody;

namespace Caldazo.Academy.Lib.APIs.Timeline.Implementations.Entities
{
    public abstract class TimelineEntityBase : ITimelineEntity
    {
        public abstract void Flush(IntelliBodyClient intelliBodyClient);
    }
}
