/*
 * Singleton factory that hands out timeline entities. GetPupil builds a new TimelinePupil on every
 * call, so each returned object starts with its own unloaded cache. AdHocTests runs a manual
 * scenario: it starts training for one pupil, then flushes through a fresh client.
 */
using System.Transactions;
using Caldazo.Academy.Lib.APIs.Timeline.Implementations.Entities;
using Caldazo.Academy.Lib.APIs.Timeline.Interfaces;
using Caldazo.Academy.Lib.APIs.Timeline.Interfaces.Entities;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.APIs.Timeline.Implementations
{
    public partial class TimelineEntitiesFactory :
        SingletonPattern<TimelineEntitiesFactory>, ITimelineEntitiesFactory
    {
        private class AdHocTests
        {
            public void Execute()
            {
                // Complete is never called, so the scope rolls back its database writes when it is
                // disposed.
                using (var transaction = new TransactionScope())
                {
                    ITimelinePupil pupil =
                        TimelineEntitiesFactory.Instance.GetPupil(346);

                    pupil.StartTraining();

                    using (
                        Caldazo.Timeline.Api.IntelliBody.IntelliBodyClient someRandomProxy
                            = new Caldazo.Timeline.Api.IntelliBody.IntelliBodyClient())
                    {
                        TimelineEntitiesFactory.Instance.Flush(someRandomProxy);
                    }
                }
            }
        }

        #region ITimelineEntitiesFactory Members

        public ITimelinePupil GetPupil(long pupilId)
        {
            return new TimelinePupil(pupilId);
        }

        #endregion
    }
}
