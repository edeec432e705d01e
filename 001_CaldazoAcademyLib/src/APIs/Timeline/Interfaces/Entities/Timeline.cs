/*
 * Declares timeline entities that flush through an IntelliBodyClient; pupils can also start and
 * end training.
 */
using Caldazo.Timeline.Api.IntelliBody;

namespace Caldazo.Academy.Lib.APIs.Timeline.Interfaces.Entities;

public interface ITimelineEntity
{
    void Flush(IntelliBodyClient intelliBodyClient);
}

public interface ITimelinePupil : ITimelineEntity
{
    void StartTraining();

    void EndTraining();
}
