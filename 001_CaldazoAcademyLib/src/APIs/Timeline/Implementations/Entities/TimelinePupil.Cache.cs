using System.Linq;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.APIs.Timeline.Implementations.Entities
{
    public partial class TimelinePupil
    {
        /// <summary>
        /// Reads the pupil's person and its TIMELINE_PERSON_SYNC row. Without a row the snapshot
        /// has sync id 0 and no sig, so nothing is recorded or sent.
        /// </summary>
        private CacheInfo LoadCache()
        {
            using (var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = intelliContext.Context;

                long personId = context.Pupils.Where(p => p.Id == _pupilId).Select(p => p.PersonId).FirstOrDefault() ?? 0;
                var sync = context.TimelinePersonSyncs.FirstOrDefault(s => s.PersonId == personId);
                if (sync == null)
                    return new CacheInfo(0, personId, 0, 0, null);

                return new CacheInfo(sync.Id, personId, sync.HasStartTraining, sync.HasEndTraining, sync.Sig);
            }
        }
    }
}
