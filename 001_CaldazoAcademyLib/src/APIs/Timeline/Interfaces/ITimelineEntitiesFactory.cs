/*
 * Declares a factory that fetches a timeline pupil by id and lists pupils with pending trainings
 * or entities with pending flushes.
 */
using System.Collections.Generic;
using Caldazo.Academy.Lib.APIs.Timeline.Interfaces.Entities;

namespace Caldazo.Academy.Lib.APIs.Timeline.Interfaces;

public interface ITimelineEntitiesFactory
{
    ITimelinePupil GetPupil(long pupilId);

    IEnumerable<ITimelinePupil> GetPupilsWithPendingTrainings();

    IEnumerable<ITimelineEntity> GetEntitiesWithPendingFlush();
}
