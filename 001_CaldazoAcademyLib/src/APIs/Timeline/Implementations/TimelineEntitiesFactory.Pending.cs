using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.APIs.Timeline.Interfaces.Entities;
using Caldazo.Timeline.Api.IntelliBody;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.APIs.Timeline.Implementations
{
    public partial class TimelineEntitiesFactory
    {
        /// <summary>
        /// Pupils whose training was started and not yet ended (a start time is recorded).
        /// </summary>
        public IEnumerable<ITimelinePupil> GetPupilsWithPendingTrainings()
        {
            return GetPupilIds(s => s.StartTrainingTime != null).Select(GetPupil).ToList();
        }

        /// <summary>
        /// Pupils with a start or end of training not yet sent to the timeline service.
        /// </summary>
        public IEnumerable<ITimelineEntity> GetEntitiesWithPendingFlush()
        {
            return GetPupilIds(s => s.HasStartTraining != 0 || s.HasEndTraining != 0).Select(GetPupil).Cast<ITimelineEntity>().ToList();
        }

        /// <summary>
        /// Sends every pending entity through the client.
        /// </summary>
        public void Flush(IntelliBodyClient intelliBodyClient)
        {
            foreach (var entity in GetEntitiesWithPendingFlush())
            {
                entity.Flush(intelliBodyClient);
            }
        }

        private static List<long> GetPupilIds(System.Linq.Expressions.Expression<System.Func<Lib.Entities.TimelinePersonSync, bool>> pending)
        {
            using (var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = intelliContext.Context;

                return (from sync in context.TimelinePersonSyncs.Where(pending)
                        join pupil in context.Pupils on sync.PersonId equals pupil.PersonId
                        select pupil.Id).Distinct().ToList();
            }
        }
    }
}
