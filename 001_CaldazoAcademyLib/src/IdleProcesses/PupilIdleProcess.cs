/*
 * Runs pupil, payment and notification maintenance jobs one at a time from repeated idle calls to
 * DoProcess on one shared instance. On a background server, each call that is due runs the job
 * selected by _state. It then advances _state and sets the next job 60 seconds ahead, so the 23
 * jobs are spread at least a minute apart. After the last job the index wraps to 0, and the next
 * cycle waits 12 hours. Other machines only push their next check 12 hours out. A registry switch
 * can pause the work, and the last three minutes before midnight let one call through early.
 */
using System;
using System.Diagnostics;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;

using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class PupilIdleProcess : IIdleProcess
    {
        /// <summary>
        /// Sole instance, exposed through Instance; the protected constructor stops outside code
        /// from creating more, so _state and both timers are shared by every caller.
        /// </summary>
        private static readonly PupilIdleProcess _instance = new PupilIdleProcess();

        /// <summary>
        /// Earliest time the next job may run; because it starts at construction time, the first
        /// call after start-up is already due.
        /// </summary>
        private DateTime _dtNextVerify = DateTime.Now;
        /// <summary>
        /// Date whose final three minutes may bypass the wait; it moves one day forward each time
        /// the bypass is used, so the bypass fires at most once per date.
        /// </summary>
        private DateTime _nextCloseDate;
        /// <summary>
        /// Index of the next job, from 0 to 22, kept between calls so that each call performs only
        /// one job.
        /// </summary>
        private int _state;

        protected PupilIdleProcess()
        {
            _nextCloseDate = DateTime.Now.Date;
        }

        public static PupilIdleProcess Instance
        {
            get { return _instance; }
        }

        #region IIdleProcess Members

        /// <summary>
        /// Called repeatedly by the idle loop; returns at once unless a job is due, and no job's
        /// exception escapes it.
        /// </summary>
        public void DoProcess()
        {
            Trace.WriteLine("PupilIdleProcess - DoProcess");
            // Not yet due: only the last three minutes of _nextCloseDate may pass. Example: at
            // 23:58 on that date, midnight is 2 minutes away, which is not more than 3, so
            // _nextCloseDate moves to tomorrow and a job runs now. At 23:50 it is 10 minutes away
            // and the call returns.
            if (_dtNextVerify >= DateTime.Now)
            {
                if (_nextCloseDate == DateTime.Now.Date)
                {
                    if ((_nextCloseDate.AddDays(1) - DateTime.Now).TotalMinutes > 3)
                    {
                        return;
                    }
                    _nextCloseDate = _nextCloseDate.AddDays(1);
                }
                else
                {
                    return;
                }
            }
            // Checked after the timing test but before any state change, so while the switch is
            // off, _state and _dtNextVerify stay as they were and every later call tests again.
            if (!SingletonPattern<AppRegistry>.Instance.PupilIdleProcessOn)
            {
                return;
            }

            if (SingletonPattern<AllThingsManager>.Instance.IsBackgroundServer())
            {
                Trace.WriteLine("PupilIdleProcess - IsBackGroudserver");
                // One job per call, chosen by _state, and values outside 0 to 22 do nothing; case
                // 21 acts only when ExpireUselessOpenedContacts is set, but it still uses up its
                // turn.
                try
                {
                    //atualiza                                                
                    switch (_state)
                    {
                        case 0:
                            PaymentUtil.PayAllSchedulePayments();
                            Trace.WriteLine("PupilIdleProcess - PaymentUtil.PayAllSchedulePayments()");
                            break;
                        case 1:
                            PaymentUtil.AdjustPaymentRason();
                            Trace.WriteLine("PupilIdleProcess - PaymentUtil.AdjustPaymentRason()");
                            break;
                        case 2:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.UpdateHistory()");
                            PupilUtil.UpdateHistory();
                            break;
                        case 3:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.FindPupilsWithoutEnroll()");
                            PupilUtil.FindPupilsWithoutEnroll();
                            break;
                        case 4:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.VerifyPupilsPresences()");
                            PupilUtil.VerifyPupilsPresences();
                            break;
                        case 5:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.SendEmailToMissingPupils()");
                            PupilUtil.SendEmailToMissingPupils();
                            break;
                        case 6:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.SendEmailToNewPupil()");
                            PupilUtil.SendEmailToNewPupil();
                            break;
                        case 7:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.SendEmailToPupilBirthdays()");
                            PupilUtil.SendEmailToPupilBirthdays();
                            break;
                        case 8:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.SendEmailExpirationNotice()");
                            PupilUtil.SendEmailExpirationNotice();
                            break;
                        case 9:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.GetAllPupilPersonsLackingCoordinates()");
                            PupilUtil.GetAllPupilPersonsLackingCoordinates();
                            break;
                        case 10:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.FixDistricts()");
                            PupilUtil.FixDistricts(5);
                            break;
                        case 11:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.JoinDuplications()");
                            PupilUtil.JoinDuplications();
                            break;
                        case 12:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.SendPupilReports()");
                            PupilUtil.SendPupilReports();
                            break;
                        case 13:
                            Trace.WriteLine("PupilIdleProcess - CommissionManager.UpdateAll(DateTime.Now.Date)");
                            CommissionManager.UpdateAll(DateTime.Now.Date);
                            break;
                        case 14:
                            Trace.WriteLine("PupilIdleProcess -  PupilClass.RecalcAllVacancies()");
                            PupilClass.RecalcAllVacancies();
                            break;
                        case 15:
                            Trace.WriteLine("PupilIdleProcess - PaymentUtil.UpdateStatusPupilFiches()");
                            PupilUtil.UpdateStatusPupilFiches();
                            break;
                        case 16:
                            Trace.WriteLine("PupilIdleProcess - PaymentUtil.DisenrollPupilsInInactiveClasses()");
                            PupilUtil.DisenrollPupilsInInactiveClasses();
                            break;
                        case 17:
                            Trace.WriteLine("PupilIdleProcess - PaymentUtil.SendPupilStatusToCloud()");
                            PupilUtil.SendPupilStatusToCloud();
                            break;
                        case 18:
                            Trace.WriteLine("PupilIdleProcess - PaymentUtil.FixBodyBuilderPupilsWithoutTeacher()");
                            PupilUtil.FixBodyBuilderPupilsWithoutTeacher();
                            break;
                        case 19:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.SendEmailExaminationCloseToMaturity()");
                            PupilUtil.SendEmailExaminationCloseToMaturity();
                            break;
                        case 20:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.RemovePromoterFromInactive()");
                            PupilUtil.RemovePromoterFromInactive();
                            break;
                        case 21:
                            if (SingletonPattern<AppRegistry>.Instance.ExpireUselessOpenedContacts)
                            {
                                Trace.WriteLine("PupilIdleProcess - PersonContactUtil.RemoveOpenedUselessContacts()");
                                PersonContactUtil.RemoveOpenedUselessContacts();
                            }
                            break;
                        case 22:
                            Trace.WriteLine("PupilIdleProcess - PupilUtil.ExpireLooseClasses()");
                            PupilUtil.ExpireLooseClasses();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and reported, then falls through to the state advance
                    // below, so a failing job is skipped rather than retried and cannot block the
                    // rest of the cycle.
                    Trace.WriteLine("PupilIdleProcess - Erro : " + ex.Message);
                    IntelliTreatment.Instance.Treat(ex, false, "", false);
                }
                _state++;
                // After job 22 the cycle restarts at 0 and waits 12 hours; otherwise the next job
                // is due one minute from now.
                if (_state > 22)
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
                Trace.WriteLine("PupilIdleProcess -Not IsBackGroudserver");
                // Not a background server: no job runs and _state is left unchanged.
                _dtNextVerify = DateTime.Now.AddHours(12);
                // If 12 hours ahead falls on the next calendar day, the check is pulled back to
                // that day's midnight. Example: at 15:00 the sum is 03:00 tomorrow, so the next
                // check becomes 00:00 tomorrow; at 09:00 it stays 21:00 today.
                if (_dtNextVerify.Day != DateTime.Now.Day)
                {
                    _dtNextVerify = _dtNextVerify.Date;
                }
            }
        }

        #endregion
    }
}
