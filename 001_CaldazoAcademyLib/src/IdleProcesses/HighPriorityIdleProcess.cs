/*
 * Eagerly created singleton idle task that, on the background server, runs pupil and payment
 * maintenance as a step machine, one step per due call. Steps 0 to 3 lock pupil schedules, release
 * expired pupils, update pupil status and archive repeating payments; step 4 has no work and only
 * closes the cycle. Steps are 60 seconds apart and a finished cycle waits 12 hours, with one extra
 * early call allowed in the last three minutes of each day.
 */
using System;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class HighPriorityIdleProcess : IIdleProcess
    {
        private static readonly HighPriorityIdleProcess _instance = new HighPriorityIdleProcess();
        /// <summary>
        /// Next time a call may run a step; starting at now makes the first call due.
        /// </summary>
        private DateTime _dtNextVerify = DateTime.Now;
        /// <summary>
        /// Day on which repeating payments were last archived, so archiving runs at most once per
        /// calendar day.
        /// </summary>
        private DateTime _archiveReapeatingPaymentsDate = DateTime.MinValue;
        /// <summary>
        /// Day whose closing window has not yet fired; advanced by one day when it does.
        /// </summary>
        private DateTime _nextCloseDate;
        /// <summary>
        /// Index of the next step, 0 to 4.
        /// </summary>
        private int _state;

        protected HighPriorityIdleProcess()
        {
            _nextCloseDate = DateTime.Now.Date;
        }

        public static HighPriorityIdleProcess Instance
        {
            get { return _instance; }
        }

        public void DoProcess()
        {
            // A call that is not yet due still proceeds in the last three minutes before the end
            // of _nextCloseDate: at 23:58 the difference is 2 minutes, so the call runs and
            // _nextCloseDate moves to tomorrow; at 23:50 it is 10 and the call returns.
            if (_dtNextVerify >= DateTime.Now)
            {
                if (_nextCloseDate != DateTime.Now.Date)
                {
                    return;
                }

                var timeDiffSegments = ((_nextCloseDate.AddDays(1) - DateTime.Now).TotalMinutes);

                if (timeDiffSegments > 3)
                {
                    return;
                }

                _nextCloseDate = _nextCloseDate.AddDays(1);
            }

            if (!AppRegistry.Instance.HighPriorityIdleProcessOn)
            {
                return;
            }

            if (AllThingsManager.Instance.IsBackgroundServer())
            {
                try
                {
                    switch (_state)
                    {
                        case 0:
                            PupilUtil.LockAllPupilsSchedule();
                            break;
                        case 1:
                            PupilUtil.ReleaseAllPupilsExpired();
                            break;
                        case 2:
                            PupilUtil.UpdateAllPupilStatus();
                            break;                        
                        case 3:
                            // Outside the window reported by VerifyBetterWindowForIdleProcess this
                            // step does nothing, yet the state still advances, so archiving waits
                            // for the next cycle.
                            if (!AllThingsManager.Instance.VerifyBetterWindowForIdleProcess())
                            {
                                break;
                            }

                            if (_archiveReapeatingPaymentsDate != DateTime.Now.Date)
                            {
                                if (!CurrentUser.Instance.IsUserNotIdentifiedOrIntelliuser())
                                {
                                    if (!AllThingsManager.Instance.IsSupportComputer())
                                    {
                                        if (AllThingsManager.Instance.IsDatabaseServer(false))
                                        {
                                            PaymentUtil.ArchiveReapeatingPayments();
                                            // Recorded only after archiving returns normally; an
                                            // exception leaves the date unchanged and a later
                                            // cycle tries again.
                                            _archiveReapeatingPaymentsDate = DateTime.Now.Date;
                                        }                                            
                                    }
                                }                                
                            }

                            break;
                    }
                }
                catch
                {
                }

                // Advances even when a step threw. From step 4 the state passes 4 and wraps to 0
                // with a 12 hour wait; otherwise the next step is due in 60 seconds.
                _state++;

                if (_state > 4)
                {
                    _state = 0;
                    _dtNextVerify = DateTime.Now.AddHours(12);
                }
                else
                {
                    _dtNextVerify = DateTime.Now.AddSeconds(60);
                }
            }
            else
            {
                // Off the background server the next check is an hour away, clamped to midnight
                // when that crosses into the next day, e.g. at 23:30 it becomes 00:00 rather than
                // 00:30.
                _dtNextVerify = DateTime.Now.AddHours(1);

                if (_dtNextVerify.Day != DateTime.Now.Day)
                {
                    _dtNextVerify = _dtNextVerify.Date;                    
                }
            }
        }
    }
}
