/*
 * Static helpers for pupils and personal trainers. They lock and release a pupil's plan relation
 * by moving its payment date, enrol and disenrol pupils in classes while keeping occupancy and
 * enrolment history in step, and decide whether a personal trainer may pass the turnstile at a
 * given moment. They also run batch maintenance: merging duplicate pupils, geocoding addresses,
 * fixing districts, recording absences, taking history snapshots and repairing enrolment history.
 * Most write paths change the main record first, then add a SchemeStatus or EnrolledHistory row,
 * then notify CommissionManager. The static _isRunning flag is shared with the long loops so
 * Terminate can stop them, and AppRegistry counters keep the progress of FixDistricts and
 * VerifyPupilsPresences between runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.DataObjects;
using ControlsLib.DesignPattern;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.ScheduleActions;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Threading;
using System.Net;
using System.Runtime.Serialization.Json;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data;
using System.IO;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.Sections.Dialogs;
using System.Drawing;
using Caldazo.Academy.Lib.Sections.Controls;
using System.Diagnostics;
using System.Globalization;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// All members are static, so the only state this class keeps is the _isRunning flag;
    /// everything else is read from and written to the data objects on each call.
    /// </summary>
    public class PersonalTrainerUtil
    {
        /// <summary>
        /// Starts true and is cleared only by Terminate. JoinDuplications checks it before each
        /// merge and FixDistricts checks it before each person. Nothing here sets it back to true,
        /// so after Terminate both loops exit at once on every later call in the same process.
        /// </summary>
        private static bool _isRunning = true;
        /// <summary>
        /// Only clears the flag, so a loop already running stops at its next check rather than at
        /// once.
        /// </summary>
        public static void Terminate()
        {
            _isRunning = false;
        }

        /// <summary>
        /// Each expired relation is released with its own stored ReleaseDate, so the clamp inside
        /// ReleaseRelPupilScheme leaves that date unchanged, and employee 0 is logged.
        /// </summary>
        public static void ReleaseAllPupilsExpired()
        {
            foreach (RelPupilScheme relPupilScheme in RelPupilScheme.SelectAllPupilsExpired())
            {
                ReleaseRelPupilScheme(relPupilScheme.Id, relPupilScheme.ReleaseDate);
            }
        }

        /// <summary>
        /// Passes the current time, not today's date, so the data layer receives the time of day as
        /// well.
        /// </summary>
        public static void LockAllPupilsSchedule()
        {
            RelPupilScheme.LockAllPupilsSchedul(DateTime.Now);
        }

        /// <summary>
        /// Goes through every relation of the pupil, locked or not. For relations with no lock
        /// date, the only effect is that the pupil's status is reset to Normal.
        /// </summary>
        public static void ReleasePupil(long pupilId)
        {
            foreach (RelPupilScheme relPupilScheme in RelPupilScheme.GetByPupil(pupilId))
            {
                ReleaseRelPupilScheme(relPupilScheme.Id, relPupilScheme.ReleaseDate);
            }
        }

        /// <summary>
        /// Ends a lock on a pupil's plan relation and gives back the lock time not yet used by
        /// moving Pay backwards. It then logs a status row, trims the lock history and updates
        /// commission data. Any exception is caught and shown in an error box, and the caller gets
        /// no result; steps already saved before the failure stay saved.
        /// </summary>
        public static void ReleaseRelPupilScheme(long relPupilSchemeId, DateTime releaseDate, long employeeId = 0L)
        {
            try
            {
                RelPupilScheme relPupilScheme = new RelPupilScheme(relPupilSchemeId);
                // The pupil's status is set to Normal before the lock check, so it is reset even
                // when the relation turns out not to be locked.
                Pupil.SetStatus(relPupilScheme.PupilId, Constants.PupilStatus.Normal);

                // A LockDate of DateTime.MinValue means the relation is not locked;
                // ScheduleLockRelPupilScheme uses the same test, and the clear below sets that
                // value again.
                if (relPupilScheme.LockDate == DateTime.MinValue) return;


                // A release can be brought forward but never pushed past the scheduled
                // ReleaseDate.
                if (releaseDate > relPupilScheme.ReleaseDate)
                {
                    releaseDate = relPupilScheme.ReleaseDate;
                }
                int months = 0;
                int days = 0;
                DateTime beginDate;
                // Counts whole months from the later of today and LockDate up to the stored
                // ReleaseDate, not up to the releaseDate argument. Example: if the start is the
                // 10th and ReleaseDate falls on the 25th two months later, the loop steps twice
                // (months = 2, start on the 10th) and stops because a third month would pass
                // ReleaseDate. If the start is already at or after ReleaseDate, both counts stay 0
                // and Pay does not move.
                for (beginDate = (DateTime.Now.Date < relPupilScheme.LockDate ? relPupilScheme.LockDate : DateTime.Now.Date);
                     beginDate.AddMonths(1) <= relPupilScheme.ReleaseDate; beginDate = beginDate.AddMonths(1), months++) ;

                if (beginDate < relPupilScheme.ReleaseDate)
                {
                    // Whatever remains after the whole months is counted as days; in the example
                    // above that is 15. Convert.ToInt32 rounds TotalDays to the nearest whole
                    // number, so a time of day on either date can add or drop one day.
                    days = Convert.ToInt32((relPupilScheme.ReleaseDate - beginDate).TotalDays);
                }

                relPupilScheme.Status = Constants.PupilStatus.Normal;
                // Undoes the part of the extension that ScheduleLockRelPupilScheme added for the
                // lock and that will no longer be used. Months are removed before days: with Pay
                // on the 30th, 2 months and 15 days give the 30th two months earlier, then the
                // 15th of that month.
                relPupilScheme.Pay = relPupilScheme.Pay.AddMonths(-months).AddDays(-days);
                string strMessagePayment = string.Empty;
                // The payment text is built only when Pay actually moved, choosing singular or
                // plural for months and days and joining them with " e " only when both are
                // present.
                if (days + months != 0)
                {
                    string strTime = "";
                    if (months == 1)
                        strTime += "1 mês" + ((days > 0) ? " e " : "");
                    else if (months > 1)
                        strTime += months + " meses" + ((days > 0) ? " e " : "");
                    if (days == 1)
                        strTime += "1 dia";
                    else if (days > 1)
                        strTime += days + " dias";
                    strMessagePayment = string.Format("{0} vencimento em {1}. ",
                                                                   "Adiantando",
                                                                   strTime);
                }

                SchemeStatus schemeStatus = new SchemeStatus();
                // The format puts the payment message ({1}) before the release text ({0}); the
                // date is always written day/month/year whatever the machine culture.
                schemeStatus.Description = string.Format("{1}Liberação de trancamento em : {0}.", releaseDate.ToString("dd/MM/yyyy"), strMessagePayment);
                schemeStatus.StatusDate = System.DateTime.Now;
                schemeStatus.SchemeId = relPupilScheme.SchemeId;
                schemeStatus.PupilStatus = Constants.PupilStatus.Normal;
                schemeStatus.EmployeeId = employeeId;
                // The status row is keyed by SchemeId, not by the relation, and records Normal as
                // the new state together with the given employee (0 by default).
                schemeStatus.Insert();

                // Clearing both dates marks the relation as unlocked. This must happen before the
                // lock history is trimmed and is what lets ScheduleLockRelPupilScheme accept a new
                // lock later.
                relPupilScheme.LockDate = relPupilScheme.ReleaseDate = DateTime.MinValue;
                relPupilScheme.Update();
                // Lock history entries that start on or after the release date never took effect
                // and are deleted. Any other entry is cut so that it ends on the release date.
                foreach (PupilLockHistory item in PupilLockHistory.SelectByEndDate(releaseDate, relPupilScheme.Id))
                {
                    if (item.InitialDate >= releaseDate)
                        item.Delete();
                    else
                    {
                        item.FinalDate = releaseDate;
                        item.Update();
                    }
                }

                // Commission data is told about the unlock only after the relation, the status row
                // and the history have been saved.
                CommissionManager.RelSchemePupilUnlock(relPupilScheme.SchemeId, relPupilScheme.PupilId,
                    releaseDate);

            }
            catch (Exception)
            {
                // Reached for an error in any step above. Earlier writes are not undone, so the
                // data may be half changed when this box appears.
                MessageBox.Show("Ocorreu na liberação do trancamento do aluno. Faça novamente o procedimento e informe da ocorrencia do erro a Caldazo.",
                    "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cancels every relation listed in the first table of the arrears data set through
        /// PupilUtil, reading the "ID" column and logging employee 0 as the one who cancelled.
        /// </summary>
        public static void UpdateAllPupilStatus()
        {
            DataSet dataset = RelPupilScheme.GetAllPupilPaymentVeryArrears(false, 0, -1L);
            for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
            {
                PupilUtil.CancelRelPupilScheme(Convert.ToInt64(dataset.Tables[0].Rows[i]["ID"]), 0L);
            }
        }

        /// <summary>
        /// Cancels a personal trainer's plan relation as of today and logs a status row. Unlike the
        /// pupil lock methods it has no try/catch, so errors go to the caller.
        /// </summary>
        public static void CancelRelPersonalTrainerScheme(long lngRelPersonalSchemeId, long employeeId)
        {
            RelPersonalTrainerScheme relPersonalTrainerScheme = new RelPersonalTrainerScheme(lngRelPersonalSchemeId);

            relPersonalTrainerScheme.Status = Constants.PupilStatus.Canceled;
            relPersonalTrainerScheme.CancelDate = System.DateTime.Now.Date;

            // Pay is cut back to the cancel date when it lies later. Example: cancelled today with
            // Pay ten days ahead, Pay becomes today; a Pay already in the past is kept.
            if (relPersonalTrainerScheme.Pay > relPersonalTrainerScheme.CancelDate)
            {
                relPersonalTrainerScheme.Pay = relPersonalTrainerScheme.CancelDate;
            }

            relPersonalTrainerScheme.Update();
            // The text holds the full current date and time in the machine's default format, and
            // the same text is used for both Title and Description.
            string strDescription = string.Format("Cancelamento de plano em {0}", DateTime.Now);
            SchemeStatus schemeStatus = new SchemeStatus();
            schemeStatus.EmployeeId = employeeId;
            schemeStatus.Title = new StringBuilder(strDescription).ToString();
            schemeStatus.Description = strDescription;
            schemeStatus.StatusDate = System.DateTime.Now;
            schemeStatus.SchemeId = relPersonalTrainerScheme.SchemeId;
            schemeStatus.Insert();
        }

        /// <summary>
        /// Geocodes the addresses of pupils who are not Off, have no coordinates and have a
        /// district, then saves latitude and longitude. The whole pass stops when the internet
        /// connection drops or the service reports OVER_QUERY_LIMIT. A person whose response cannot
        /// be read is skipped without notice.
        /// </summary>
        public static void GetAllPupilPersonsLackingCoordinates()
        {
            Person person = null;
            // One WebClient is reused for every request in the pass.
            WebClient client = new WebClient();
            foreach (Pupil pupil in Pupil.SelectAll().Where(x => x.Status != Constants.PupilStatus.Off))
            {
                Person _person = new Person(pupil.PersonId);
                // Coordinates count as missing when both are null, or when both are non-null and
                // zero; a person with only one of them set is not geocoded. The district check
                // that follows is the body of this if, so both conditions must hold.
                if ((_person.Latitude == null &&
                     _person.Longitude == null) ||
                    ((_person.Latitude == 0) &&
                     _person.Latitude != null &&
                     _person.Longitude == 0 &&
                     _person.Longitude != null))

                    if (_person.DistrictId > 0)
                    {
                        // Uses break, not continue, so losing the connection ends the pass for all
                        // remaining pupils.
                        if (!AllThingsManager.Instance.IsInternetConnected)
                            break;

                        // The base address is read from the "GeocodeUrl" registry value, with a
                        // built-in default. The query joins street address, district description,
                        // city and state, and UrlPathEncode turns spaces into %20.
                        string url = string.Format(Convert.ToString(RegistryData.AppRegistry.Instance.UserKey.GetValue("GeocodeUrl", "http://maps.googleapis.com/maps/api/geocode/json")) + "?address={0}&sensor=false",
                                                System.Web.HttpUtility.UrlPathEncode(string.Format("{0} {1} {2} {3}", _person.Address,
                                                                                                                       new District(_person.DistrictId).Description,
                                                                                                                       _person.City, _person.State)));

                        // DownloadData throws on a network or HTTP error. That call is outside the
                        // inner try, so such an error leaves the method.
                        byte[] jsonResult = client.DownloadData(url);
                        string s = Encoding.UTF8.GetString(jsonResult);
                        bool limitExceeded = false;
                        // Splitting on double quotes makes every JSON string value its own piece,
                        // so an exact match of OVER_QUERY_LIMIT anywhere in the response ends the
                        // pass before any parsing.
                        string[] m = s.Split('"');
                        foreach (string i in m)
                        {
                            if (i.Equals("OVER_QUERY_LIMIT"))
                            {
                                limitExceeded = true;
                                break;
                            }
                        }
                        if (limitExceeded)
                            break;

                        // The text is turned back into bytes because DataContractJsonSerializer
                        // reads from a stream. Only results[].geometry.location.lat and lng are
                        // mapped, through the nested contract classes at the end of this class.
                        MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(s));
                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ChampList));
                        ChampList champArray = (ChampList)serializer.ReadObject(memoryStream);
                        try
                        {
                            // The values are written and parsed with the invariant culture, so the
                            // dot decimal separator is read the same on any machine. An empty
                            // results array throws here, and the person is skipped in silence.
                            _person.Latitude = Convert.ToDecimal(champArray.results[0].geometry.location.lat.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                            _person.Longitude = Convert.ToDecimal(champArray.results[0].geometry.location.lng.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                            lock (person = _person)
                            {
                                // Saves the coordinates just set on the person; a save that fails
                                // is swallowed by the catch below like a parse failure.
                                _person.SetCoordinates();
                            }
                        }
                        catch (Exception)
                        {

                        }
                        // A 50 ms pause is taken after each geocoded person to space out the
                        // requests.
                        Thread.Sleep(50);
                    }
            }
        }


        #region Gambiarras
        /// <summary>
        /// Removes a pupil from a class and records a Disenroll event. With a class id above zero
        /// it deletes the class relation, updates commission data, frees one seat and inserts
        /// history. With a class id of zero or less it only closes the pupil's latest classless
        /// enrolment for the scheme item. The default schemeItemId is passed on unchanged to the
        /// lookups.
        /// </summary>
        public static void DisenrollPupil(long pupilId, long pupilClassId, long schemeItemId = -1000L)
        {

            if (pupilClassId > 0)
            {
                PupilClass pupilClass = new PupilClass(pupilClassId);
                RelPupilClass relPupilClass = RelPupilClass.SelectByPupilAndClass(pupilId, pupilClass.Id, schemeItemId);
                // An Id above zero means the pupil really is in the class; otherwise nothing is
                // changed and no history is written.
                if (relPupilClass.Id > 0)
                {
                    relPupilClass.Delete();

                    if (relPupilClass.SchemeItemId > 0)
                    {
                        // Commission is updated only for relations tied to a scheme item.
                        CommissionManager.UpdatePupilClass(pupilClass.Id, relPupilClass.SchemeItemId, pupilId, DateTime.Now);
                    }

                    // Must mirror the increment in EnrollPupil so that Occupancy keeps matching
                    // the number of class relations; there is no lower bound at zero here.
                    pupilClass.Occupancy -= 1;
                    pupilClass.Update();

                    EnrolledHistory enrolledHistory = new EnrolledHistory()
                    {
                        PupilClassId = pupilClass.Id,
                        PupilId = pupilId,
                        Status = Constants.EnrollStatus.Disenroll,
                        EventDate = System.DateTime.Now,
                        EmployeeId = Employee.GetByPersonId(LastAuthenticatedPerson.Instance.PersonId).Id,
                        ActivityId = pupilClass.ActivityId,
                        TeacherEmployeeId = pupilClass.TeacherId,
                        SchemeItemId = relPupilClass.SchemeItemId,
                    };
                    enrolledHistory.Insert();
                }
            }
            else
            {
                // Sorting newest first makes element 0 the latest event for this pupil and scheme
                // item.
                List<EnrolledHistory> enrolled = EnrolledHistory.SelectByPupilAndSchemeItem(pupilId, schemeItemId).OrderByDescending(x => x.EventDate).ToList();
                if (enrolled.Count > 0 && enrolled[0].Status == Constants.EnrollStatus.Enroll)
                {
                    // A Disenroll is added only when the latest event is an Enroll, so calling
                    // twice does not add a second Disenroll. Insert, not Update, is called on the
                    // changed object.
                    enrolled[0].Status = Constants.EnrollStatus.Disenroll;
                    enrolled[0].EventDate = DateTime.Now;
                    enrolled[0].Insert();
                }
            }
        }

        /// <summary>
        /// Sets the pupil's status to Normal; when a transaction is passed, the change joins it.
        /// </summary>
        public static void ActivateSituation(long pupilId, IDbTransaction transaction = null)
        {
            Pupil.SetStatus(pupilId, Constants.PupilStatus.Normal, transaction);
        }
        #endregion


        /// <summary>
        /// Disenrolls by class relation id: it loads the relation, calls the main overload with its
        /// pupil, class and scheme item, then tells the waiting list that a seat was freed. If the
        /// relation is not found, nothing happens.
        /// </summary>
        public static void DisenrollPupil(long lngRelPupilClassId)
        {
            RelPupilClass relPupilClass = new RelPupilClass(lngRelPupilClassId);
            if (relPupilClass.Id > 0)
            {
                PersonalTrainerUtil.DisenrollPupil(
                  relPupilClass.PupilId,
                  new PupilClass(relPupilClass.PupilClassId).Id,
                  relPupilClass.SchemeItemId);

                // notifica que houve vagas na aula
                NotificationsManager.Instance.InsertWaitingList(relPupilClass.PupilClassId);
            }
        }

        /// <summary>
        /// Enrols a pupil in a class with no check on capacity or on an existing enrolment. It
        /// inserts the relation, takes one seat, writes an Enroll history row with the current
        /// user's employee and returns the id of the new relation.
        /// </summary>
        public static long EnrollPupil(long lngPupilId, long lngPupilClassId, long lngSchemeItemId)
        {
            PupilClass pupilClass = new PupilClass(lngPupilClassId);
            RelPupilClass relPupilClass = new RelPupilClass();
            relPupilClass.PupilClassId = lngPupilClassId;
            relPupilClass.PupilId = lngPupilId;
            relPupilClass.SchemeItemId = lngSchemeItemId;
            relPupilClass.Insert();

            pupilClass.Occupancy += 1;
            pupilClass.Update();

            EnrolledHistory enrolledHistory = new EnrolledHistory()
            {
                PupilClassId = lngPupilClassId,
                PupilId = lngPupilId,
                Status = Constants.EnrollStatus.Enroll,
                EventDate = System.DateTime.Now,
                EmployeeId = Employee.GetByPersonId(LastAuthenticatedPerson.Instance.PersonId).Id,
                ActivityId = pupilClass.ActivityId,
                TeacherEmployeeId = pupilClass.TeacherId,
                SchemeItemId = lngSchemeItemId,
            };
            enrolledHistory.Insert();
            // Commission is updated only when a real scheme item (id above zero) is given, which
            // matches the check in DisenrollPupil.
            if (lngSchemeItemId > 0)
            {
                CommissionManager.UpdatePupilClass(pupilClass.Id, lngSchemeItemId, lngPupilId, DateTime.Now);
            }

            return relPupilClass.Id;
        }

        /// <summary>
        /// Schedules a lock period on a pupil's plan relation and pushes Pay forward by the length
        /// of the lock. It returns false when the relation is already locked or when any step
        /// throws (after showing an error box), and true only when every step has run.
        /// </summary>
        public static bool ScheduleLockRelPupilScheme(long lngRelPupilSchemeId,
            DateTime lockDate, DateTime releaseDate, string strMotive, long employeeId = 0)
        {
            try
            {
                RelPupilScheme relPupilScheme = new RelPupilScheme(lngRelPupilSchemeId);
                // A LockDate already set means a lock exists; a new lock is refused until
                // ReleaseRelPupilScheme clears it.
                if (relPupilScheme.LockDate != DateTime.MinValue)
                {
                    return false;
                }

                relPupilScheme.LockDate = lockDate;
                relPupilScheme.ReleaseDate = releaseDate;
                // Only a lock that started before today is marked Locked at once. A lock starting
                // today or later keeps the relation Normal, and the dates are saved for later.
                relPupilScheme.Locked = lockDate < DateTime.Today;
                relPupilScheme.Status = lockDate < DateTime.Today ? Constants.PupilStatus.Locked : Constants.PupilStatus.Normal;

                int months = 0;
                int days = 0;
                DateTime beginDate;
                // Same month-then-day count as in ReleaseRelPupilScheme, but from lockDate to
                // releaseDate. Example: lock on the 1st and release on the 16th of the next month
                // gives months = 1 and days = 15.
                for (beginDate = relPupilScheme.LockDate;
                    beginDate.AddMonths(1) <= releaseDate;
                    beginDate = beginDate.AddMonths(1), months++);

                if (beginDate < releaseDate)
                {
                    TimeSpan ts = releaseDate - beginDate;
                    days = Convert.ToInt32(ts.TotalDays);
                }

                // With the example above, Pay moves one month and then 15 days later.
                // ReleaseRelPupilScheme later removes whatever part of this is still unused.
                relPupilScheme.Pay = relPupilScheme.Pay.AddMonths(months).AddDays(days);
                string strMessagePayment = string.Empty;
                // The payment text is written only when Pay moved, using the same singular and
                // plural rules as the release.
                if (days + months != 0)
                {
                    string strTime = "";
                    if (months == 1)
                        strTime += "1 mês" + ((days > 0) ? " e " : "");
                    else if (months > 1)
                        strTime += months + " meses" + ((days > 0) ? " e " : "");
                    if (days == 1)
                        strTime += "1 dia";
                    else if (days > 1)
                        strTime += days + " dias";
                    strMessagePayment = string.Format("{0} vencimento em {1}. ",
                                                                   "Postergando",
                                                                   strTime);
                }

                relPupilScheme.Update();

                Employee employee = Employee.GetByPersonId(LastAuthenticatedPerson.Instance.PersonId);

                SchemeStatus schemeStatus = new SchemeStatus();
                // The payment message comes first, then the lock period in day/month/year and the
                // reason; the status row is logged with employeeId, which is 0 by default.
                schemeStatus.Description = string.Format("{2}Trancamento de plano do dia {0} ao dia {1}.Motivo :{3}",
                                                                lockDate.ToString("dd/MM/yyyy"),
                                                                releaseDate.ToString("dd/MM/yyyy"),
                                                                strMessagePayment,
                                                                strMotive);
                schemeStatus.StatusDate = System.DateTime.Now;
                schemeStatus.SchemeId = relPupilScheme.SchemeId;
                schemeStatus.PupilStatus = Constants.PupilStatus.Locked;
                schemeStatus.EmployeeId = employeeId;
                schemeStatus.Insert();

                // Commission data is told about the lock using the relation id and both dates,
                // after the relation and the status row have been saved.
                CommissionManager.RelSchemePupilLock(relPupilScheme.Id,
                    lockDate,
                    releaseDate,
                    -1);

            }
            catch (Exception)
            {
                MessageBox.Show("Ocorreu um erro no trancamento do aluno. Faça novamente o procedimento e informe da ocorrencia do erro a Caldazo.",
                    "Erro", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Steps already saved before the failure are not undone.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds each pupil's plan to match the classes they attend. Per activity it picks a
        /// product, makes sure a plan and a scheme item exist, sets the item's product and cost,
        /// and links the pupil's classes to that item. It then deletes items with no product and
        /// class-schedule items with no classes, and recalculates the plan.
        /// </summary>
        public static void PupilsSchemeItemAjustmentByEnrolls(IMessageObserver messageObserver = null)
        {
            List<Pupil> pupils = Pupil.SelectAll();
            foreach (Pupil pupil in pupils)
            {
                // The stop request is checked only at the start of each pupil, so a pupil already
                // being processed is finished first.
                if (messageObserver != null && !messageObserver.IsRunning) return;

                // Counts, per activity, the pupil's class relations that already carry a scheme
                // item (scheme_item_id other than 0); relations with 0 are not counted.
                List<DataObjectRow> rows = DataObjectRow.Select("SELECT COUNT(rpc.id) as total,pc.activity_id \r\n" +
                                                                "                                                                            FROM REL_PUPIL_CLASS RPC INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)\r\n" +
                                                                "                                                                            WHERE RPC.PUPIL_ID=? and rpc.scheme_item_id<> ?\r\n" +
                                                                "                                                                            group by pc.activity_id\r\n" +
                                                                "                                                                          ",
                                                                pupil.Id, 0);

                if (messageObserver != null)
                {
                    Person person = new Person(pupil.PersonId);
                    // Progress text goes to the observer only when one is given; the person is
                    // loaded just for this message.
                    messageObserver.SendMessage(string.Format("Atualizando o aluno {0} {1}", person.Code, person.Name));
                }

                foreach (DataObjectRow row in rows)
                {
                    long activityId = Convert.ToInt64(row["activity_id"]);
                    List<PupilClass> pupilClasses = PupilClass.SelectByPupil(pupil.Id, -1).Where(x => x.ActivityId == activityId).ToList<PupilClass>();


                    List<Product> products = Product.SelectByActivityId(activityId);

                    // The first pass picks the cheapest product whose Frequency covers the class
                    // count and whose category schedule fits every class. Example: count 3 with
                    // products (freq 2, 50), (freq 3, 80), (freq 5, 70), all fitting, gives 70.
                    // The 100000 starting value means a product priced at that or more is never
                    // chosen here.
                    decimal lastValue = 100000m;
                    long bestProduct = 0;

                    foreach (Product product in products.Where(x => x.Frequency >= Convert.ToInt32(row["total"])))
                    {
                        if (CheckScheduleRules(product.CategoryId, pupilClasses) && product.ProductValue < lastValue)
                        {
                            lastValue = product.ProductValue;
                            bestProduct = product.Id;
                        }
                    }

                    // When no product met the conditions, the most expensive one of the activity
                    // is taken. Because of >=, a tie goes to the one that comes later in the list.
                    // With no products at all, bestProduct stays 0.
                    if (bestProduct == 0 && products.Count > 0)
                    {
                        // quando nenhum produto satisfez a pré-condição (frequencia) pega o maior valor
                        lastValue = 0m;
                        foreach (Product product in products)
                        {
                            if (product.ProductValue >= lastValue)
                            {
                                lastValue = product.ProductValue;
                                bestProduct = product.Id;
                            }
                        }

                    }


                    // Only the first plan relation returned is used for the activity.
                    List<RelPupilScheme> relPupilScheme = RelPupilScheme.GetByPupil(pupil.Id, true);
                    RelPupilScheme scheme = null;
                    if (relPupilScheme.Count > 0)
                    {
                        scheme = relPupilScheme[0];
                    }
                    else
                    {
                        /// for pupil w/o scheme
                        Scheme newScheme = new Scheme();
                        newScheme.Description = "Plano";
                        newScheme.MonthPeriod = 1;
                        newScheme.ExtraDiscount = 0;
                        newScheme.SystemDiscount = 0;
                        newScheme.FamilyMember = 1;
                        newScheme.AccordId = 0;
                        newScheme.Insert();

                        scheme = new RelPupilScheme();
                        scheme.PupilId = pupil.Id;
                        scheme.ExpirationNotice = 0;
                        scheme.SchemeId = newScheme.Id;
                        scheme.Pay = System.DateTime.Now.AddMonths(-2);
                        scheme.InitialDate = System.DateTime.Now.AddMonths(-2);
                        scheme.Status = Constants.PupilStatus.Normal;
                        scheme.Insert();
                    }

                    if (scheme != null)
                    {
                        SchemeItem schemeitem = SchemeItem.GetFromSchemeAndActivity(scheme.SchemeId, activityId);
                        // An Id of zero or less means the plan has no item for this activity yet.
                        // The new item is inserted with only its plan id and filled in just below.
                        if (schemeitem.Id <= 0)
                        {
                            schemeitem.SchemeId = scheme.SchemeId;
                            schemeitem.Insert();
                        }

                        Product product = new Product(bestProduct);
                        schemeitem.ProductId = product.Id;
                        schemeitem.Cost = product.ProductValue;
                        schemeitem.Update();

                        // Every class of this activity that the pupil attends is moved onto this
                        // scheme item.
                        foreach (PupilClass pupilClass in pupilClasses)
                        {
                            RelPupilClass veRelPupilClass = RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id);
                            veRelPupilClass.SchemeItemId = schemeitem.Id;
                            veRelPupilClass.Update();
                        }
                    }
                }

                // The cleanup runs after all activities of the pupil, so items just created or
                // linked above are counted correctly.
                foreach (RelPupilScheme relPScheme in RelPupilScheme.GetByPupil(pupil.Id, true))
                {
                    Person pupilPerson = Person.GetFromPupilId(relPScheme.PupilId);

                    foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(relPScheme.SchemeId))
                    {
                        if (schemeItem.ProductId > 0)
                        {
                            Product product = new Product(schemeItem.ProductId);
                            // A class-schedule item with no class relations left is deleted; items
                            // of other release rules stay even when unused.
                            if (product.ProductReleaseRule == Constants.ProductReleaseRule.PupilClassSchedule)
                            {
                                long count = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT coalesce( COUNT(rpc.id),0) \r\n" +
                                                "                                                                            FROM REL_PUPIL_CLASS RPC where rpc.scheme_item_id = ?\r\n" +
                                                "                                                                          ",
                                                                schemeItem.Id));

                                if (count == 0)
                                {
                                    schemeItem.Delete();
                                }
                            }
                        }
                        else
                        {
                            // An item without a product is always deleted.
                            schemeItem.Delete();
                        }
                    }

                    // Recalculates the plan data with the pupil's gender after its items have
                    // changed.
                    SchemeUtil.UpdateSchemeData(relPScheme.SchemeId, pupilPerson.Gender, false);
                }
            }
        }

        /// <summary>
        /// Returns true when the category has no schedule limit (id of zero or less), or when every
        /// class starts on a day and at a time covered by one of the category's schedules. An empty
        /// class list also returns true.
        /// </summary>
        private static bool CheckScheduleRules(long categoriId, List<PupilClass> relPupilClass)
        {
            if (categoriId <= 0) return true;

            List<CategorySchedule> categorySchedules = CategorySchedule.SelectByCategory(categoriId);
            foreach (PupilClass rel in relPupilClass)
            {
                bool isInRange = false;
                foreach (CategorySchedule categorySchedule in categorySchedules)
                {
                    // Only the class start time is checked, with both bounds inclusive. Example:
                    // with a Monday 06:00–12:00 window, a Monday class at 11:30 fits, while one at
                    // 12:30 makes the whole product fail.
                    if (categorySchedule.DayOfWeek == rel.DayOfWeek)
                    {
                        if (rel.InitialTimetable.TimeOfDay >= categorySchedule.InitialTimetable)
                        {
                            if (rel.InitialTimetable.TimeOfDay <= categorySchedule.FinalTimetable)
                            {
                                isInRange = true;
                                break;
                            }
                        }
                    }
                }
                if (!isInRange)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Merges duplicate pupils found by name and birth date into one main pupil. Each
        /// duplicate's data is joined into the main pupil with UnionOld, then the duplicate pupil
        /// is deleted, and also its person when that person is different. An error in one duplicate
        /// group is swallowed and the next group is processed.
        /// </summary>
        public static void JoinDuplications()
        {
            DataSet tableOrigen = Pupil.SelectDuplicates();

            foreach (DataRow row in tableOrigen.Tables[0].Rows)
            {
                try
                {
                    long mainPupilId = 0;
                    List<Pupil> pupils = Pupil.SelectByName(row["name"].ToString(), DataConvert.ToDateTime(row["birth_date"]));

                    // The main pupil is the first one whose status is Locked or lower. If there is
                    // none, the pupil with the lowest PersonId is used.
                    if (pupils.Where(x => x.Status <= Constants.PupilStatus.Locked).Count() > 0)
                    {
                        mainPupilId = pupils.Where(x => x.Status <= Constants.PupilStatus.Locked).ElementAt(0).Id;
                    }
                    else
                    {
                        /// Pega os mais antigos
                        mainPupilId = pupils.OrderBy(x => x.PersonId).ElementAt(0).Id;
                    }

                    Person mainPerson = Person.GetFromPupilId(mainPupilId);

                    foreach (Pupil pupil in pupils.Where<Pupil>(x => x.Id != mainPupilId))
                    {
                        if (!_isRunning)
                            break;

                        // UnionOld must run before the delete so that the duplicate's data is
                        // moved while the duplicate still exists.
                        Pupil.UnionOld(mainPupilId, pupil.Id);
                        Person pupilPerson = Person.GetFromPupilId(pupil.Id);
                        pupil.Delete();
                        // The pupil row is already gone at this point; a failure deleting the
                        // person is ignored, and the person may stay.
                        try
                        {
                            if (mainPerson.Id != pupilPerson.Id)
                            {
                                pupilPerson.Delete();
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Merges one chosen pair the same way JoinDuplications does. The main person is read
        /// before the merge, and the error of a person delete is ignored after the pupil has been
        /// deleted.
        /// </summary>
        public static void Union(long mainPupilId, long pupilId)
        {
            var mainPerson = Person.GetFromPupilId(mainPupilId);

            Pupil.UnionOld(mainPupilId, pupilId);
            Person pupilPerson = Person.GetFromPupilId(pupilId);
            var pupil = new Pupil(pupilId);
            pupil.Delete();
            try
            {
                if (mainPerson.Id != pupilPerson.Id)
                {
                    pupilPerson.Delete();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Passes straight through to PupilUtil, which sets both ref values.
        /// </summary>
        public static bool IsPupilSituationOk(long pupilId, ref EnumAccessError message, ref long productId)
        {
            return PupilUtil.IsPupilSituationOk(pupilId, ref message, ref productId);
        }

        /// <summary>
        /// For each scheme item with no enrolments, fills the item up to its product's Frequency.
        /// It first reuses the pupil's class relations of the same activity that have scheme item
        /// 0, -10 or one that no longer exists, lowest scheme item id first. It then enrols the
        /// pupil in suggested classes. Example: Frequency 3, one already enrolled, one loose
        /// relation: that relation is reassigned (2), then one suggestion is enrolled (3).
        /// </summary>
        public static void FindPupilsWithoutEnroll()
        {
            foreach (SchemeItem schemeItem in SchemeItem.SelectNotEnrolled())
            {
                RelPupilScheme relPupilScheme = RelPupilScheme.GetByScheme(schemeItem.SchemeId);
                List<RelPupilClass> relPupilClass = new List<RelPupilClass>();
                relPupilClass.AddRange(RelPupilClass.SelectByPupilAndSchemeItem(relPupilScheme.PupilId, 0L, 1));
                relPupilClass.AddRange(RelPupilClass.SelectByPupilAndSchemeItem(relPupilScheme.PupilId, -10L, 1));
                relPupilClass.AddRange(RelPupilClass.SelectByPupilWhereSchemeItemNotExists(relPupilScheme.PupilId));

                int totalSchemeItemEnrolled = RelPupilClass.SelectByPupilAndScheme(relPupilScheme.PupilId, schemeItem.Id).Count;
                Product product = new Product(schemeItem.ProductId);

                // The loop counter is the running enrolled total, and a relation is taken from
                // both lists once it is used, so it cannot be assigned twice.
                for (List<RelPupilClass> enrolleds = (from x in relPupilClass
                                                      where (new PupilClass(x.PupilClassId)).ActivityId == product.ActivityId
                                                      orderby (x.SchemeItemId) ascending
                                                      select x).ToList<RelPupilClass>(); totalSchemeItemEnrolled < product.Frequency && enrolleds.Count > 0; totalSchemeItemEnrolled++)
                {
                    enrolleds[0].SchemeItemId = schemeItem.Id;
                    enrolleds[0].Update();
                    relPupilClass.Remove(enrolleds[0]);
                    enrolleds.Remove(enrolleds[0]);
                }

                // Each suggestion goes through EnrollPupil, so it adds a seat, history and
                // commission just like a manual enrolment.
                for (List<long> pupilClassIdSuggestions = Pupil.GetPupilClassesSuggestions(relPupilScheme.PupilId, product.ActivityId); totalSchemeItemEnrolled < product.Frequency && pupilClassIdSuggestions.Count > 0; totalSchemeItemEnrolled++)
                {
                    EnrollPupil(relPupilScheme.PupilId, pupilClassIdSuggestions[0], schemeItem.Id);
                    pupilClassIdSuggestions.Remove(pupilClassIdSuggestions[0]);
                }
            }
            // The not-enrolled query runs again after the fill, so only items still without
            // enrolments raise a notification.
            foreach (SchemeItem schemeItem in SchemeItem.SelectNotEnrolled())
            {
                NotificationsManager.Instance.InsertPupilNotEnrolled(schemeItem);
            }
        }

        /// <summary>
        /// Decides whether a personal trainer may pass at date, or at now when date is null. The
        /// result is the return value; message says why access is denied (or None), and productId
        /// names the product that let the trainer in. Checks run in a fixed order: CREF, free
        /// schedule, plan status messages, a valid plan relation, then product schedule and
        /// frequency rules.
        /// </summary>
        public static bool CanAccess(long personalTrainerId,
            DateTime? date,
            ref EnumAccessError message, ref long productId,
            Hashtable specialFields = null,
            bool useLooseClass = true)
        {
            // Reset first so that a denied check never returns a product id left over from the
            // caller.
            productId = 0;

            PersonalTrainer personalTrainer = new PersonalTrainer(personalTrainerId);

            // When the registry requires a CREF, an empty one denies access before anything else.
            if (RegistryData.AppRegistry.Instance.PersonalTrainerCrefMandatory &&
                personalTrainer.Cref == string.Empty)
            {
                message = EnumAccessError.PersonalTrainerWithoutCref;
                return false;
            }
            List<FreeSchedule> freeSchedule = FreeSchedule.SelectAll();
            DateTime verifyDate = DateTime.Now;

            if (date.HasValue)
            {
                verifyDate = Convert.ToDateTime(date);
            }
            // Free schedule windows let any Normal-status trainer in. The start is compared by
            // time of day, opened early by a tolerance in minutes, the end by whole hours.
            if (freeSchedule.Any(x => x.DayOfWeek == Convert.ToInt32(verifyDate.DayOfWeek)
                && verifyDate.TimeOfDay >= x.InitialTimetable.AddMinutes(-AppRegistry.Instance.TurnstileMinutesTolerance).TimeOfDay
                && verifyDate.Hour < x.FinalTimetable.Hour) && personalTrainer.Status == Constants.PupilStatus.Normal)
            {
                // Example for the free window: start 07:00 with a 10 minute tolerance and end
                // 22:30. An entry at 06:50 passes the start. Since only hours are compared at the
                // end, 21:59 passes but 22:05 fails.
                return true;
            }
            List<RelPersonalTrainerScheme> relPupilSchemes = RelPersonalTrainerScheme.GetByPersonalTrainer(personalTrainerId);
            if (relPupilSchemes.Count > 0)
            {

                // These messages only explain a denial and do not decide it. Locked wins over
                // Canceled, either one replaces Off, and PayExpired is the default.
                message = EnumAccessError.PayExpired;

                if (personalTrainer.Status == Constants.PupilStatus.Off)
                {
                    message = EnumAccessError.PupilOff;
                }
                if (relPupilSchemes.Any(item => item.Status == Constants.PupilStatus.Locked))
                {
                    message = EnumAccessError.EnrollLocked;
                }
                else if (relPupilSchemes.Any(item => item.Status == Constants.PupilStatus.Canceled))
                {
                    message = EnumAccessError.SchemeCanceled;
                }

            }
            else
            {
                message = EnumAccessError.NotSchemeActive;
            }

            // A relation is valid when the date is before Pay plus the tolerance days, the plan
            // started before the moment checked and the status is Normal. Example: with a
            // tolerance of 5, access holds until the day before Pay plus 5 days.
            RelPersonalTrainerScheme relPupilScheme = relPupilSchemes.Find(x => verifyDate.Date < x.Pay.AddDays(AppRegistry.Instance.TurnstilePupilSchemeTolerance) && x.InitialDate < verifyDate && x.Status == Constants.PupilStatus.Normal);

            if (relPupilScheme != null)
            {
                message = EnumAccessError.OutTime;

                List<SchemeItem> schemeItems = SchemeItem.GetFromPersonalTrainer(personalTrainerId);
                // Only products with the CategorySchedule or CategoryScheduleAndFrequencyLimited
                // rule can grant access. If the trainer has none, the answer stays false with
                // OutTime.
                List<Product> products = (from x in schemeItems select new Product(x.ProductId) into x where x.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule || x.ProductReleaseRule == Constants.ProductReleaseRule.CategoryScheduleAndFrequencyLimited select x).ToList<Product>();

                if (products.Count > 0)
                {
                    message = EnumAccessError.OutTime;
                    foreach (Product product in products)
                    {
                        // The first product that grants access ends the check. A product with no
                        // category has no time window, so only the frequency limit can stop it.
                        if (product.CategoryId <= 0)
                        {
                            if (product.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule)
                            {
                                message = EnumAccessError.None;
                                productId = product.Id;
                                return (true);
                            }
                            message = EnumAccessError.FrequencyExceeded;
                            int ticketAccess = GetTicketAccessCount(personalTrainer.PersonId, product, verifyDate);
                            // The count includes today, so with Frequency 3, two other days with
                            // tickets this week plus today gives 3 and access is allowed.
                            if (ticketAccess <= product.Frequency)
                            {
                                productId = product.Id;
                                return (true);
                            }
                        }
                        else
                        {
                            List<CategorySchedule> catsc = CategorySchedule.SelectByProductId(product.Id);
                            // The window is widened by the start tolerance before it and the final
                            // tolerance after it, in minutes. Example: 18:00–19:00 with 15 and 10
                            // allows from 17:45 through 19:10 on the matching weekday.
                            bool allowed = catsc.Any(x => x.DayOfWeek == Convert.ToInt32(verifyDate.DayOfWeek) &&
                                                          verifyDate >= verifyDate.Date.Add(x.InitialTimetable).AddMinutes(-1d * AppRegistry.Instance.TurnstileMinutesTolerance) &&
                                                          verifyDate <= verifyDate.Date.Add(x.FinalTimetable).AddMinutes(AppRegistry.Instance.TurnstileFinalMinutesTolerance));

                            if (allowed)
                            {
                                if (product.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule)
                                {
                                    message = EnumAccessError.None;
                                    productId = product.Id;
                                    return (true);
                                }
                                message = EnumAccessError.FrequencyExceeded;
                                int ticketAccess = GetTicketAccessCount(personalTrainer.PersonId, product, verifyDate);
                                if (ticketAccess <= product.Frequency)
                                {
                                    productId = product.Id;
                                    return (true);
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                // A relation that is paid and Normal but still failed the check above can only
                // have an InitialDate still ahead, so the message says the plan has not started.
                if (relPupilSchemes.Any(x => verifyDate.Date < x.Pay.AddDays(AppRegistry.Instance.TurnstilePupilSchemeTolerance) && x.Status == Constants.PupilStatus.Normal))
                {
                    message = EnumAccessError.StartSchemeDateError;
                }
            }
            return (false);
        }

        /// <summary>
        /// Counts the distinct days in the current week, starting on Sunday, with tickets for this
        /// person and product, not counting the given day, and adds one for that day. Example: on a
        /// Wednesday (DayOfWeek 3) the window starts at midnight of the Sunday three days earlier
        /// and ends seven days later.
        /// </summary>
        private static int GetTicketAccessCount(long personId, Product product, DateTime date)
        {
            DateTime initialDate = date.Date.AddDays(-1 * Convert.ToInt32(date.DayOfWeek));
            DateTime finalDate = initialDate.AddDays(7);
            List<AccessTicket> countTicket = AccessTicket.Select(
                personId,
                product.Id, initialDate, finalDate);

            int ticketAccess = countTicket.Where(item => item.TicketDate.Date != date.Date).GroupBy(item => item.TicketDate.Date).Count() + 1;

            return ticketAccess;
        }


        /// <summary>
        /// Records absences for past days. It starts at the last day checked, but never more than 7
        /// days back, and goes up to yesterday. After each day it saves that day in the registry,
        /// so a run that is cut off resumes there, and the last saved day is checked again on the
        /// next run.
        /// </summary>
        public static void VerifyPupilsPresences()
        {
            DateTime lastVerifyDate = AppRegistry.Instance.LastAbsencesVerifyDate;

            if (lastVerifyDate < DateTime.Now.Date.AddDays(-7))
            {
                lastVerifyDate = DateTime.Now.Date.AddDays(-7);
            }

            int addDays = 0;
            while (lastVerifyDate.AddDays(addDays) < DateTime.Now.Date)
            {
                foreach (RelPupilClass item in RelPupilClass.GetAbsensesInDay(lastVerifyDate.AddDays(addDays)))
                {
                    //Se já não foi registrada uma ausencia no item, registra uma agora.
                    if (PupilAbsence.SelectByPupilAndClass(item.PupilId, item.PupilClassId, lastVerifyDate.AddDays(addDays)).Count == 0)
                    {
                        var falta = new PupilAbsence()
                                          {
                                              PupilId = item.PupilId,
                                              PupilClassId = item.PupilClassId,
                                              AbsenceDate = lastVerifyDate.AddDays(addDays)
                                          };
                        falta.Insert();
                    }
                }
                // Example: run on a Friday with Tuesday saved: Tuesday, Wednesday and Thursday are
                // processed, and Thursday is saved.
                AppRegistry.Instance.LastAbsencesVerifyDate = lastVerifyDate.AddDays(addDays);

                addDays++;
            }
        }

        /// <summary>
        /// Takes the monthly product snapshot first, then the daily summary; each runs in its own
        /// transaction, so one can succeed when the other fails.
        /// </summary>
        public static void UpdateHistory()
        {
            UpdateHistoryPupilProduct();
            UpdateHistoryPupilSummary();
        }
        /// <summary>
        /// Writes a daily snapshot: one HistoryPupil row plus one summary row per status and
        /// payment situation. CleanThisHistory is called with the same date and mode first.
        /// Everything runs in one transaction that is rolled back, without any message, on any
        /// error; the connection is freed in every case.
        /// </summary>
        private static void UpdateHistoryPupilSummary()
        {
            // The data is read before the transaction opens, so it is not part of it.
            DataSet tbPupilData = Pupil.SelectToSummary();

            HistoryPupil historyPupil = new HistoryPupil()
            {
                PupilHistoryDate = DateTime.Now,
                HistoryPupilMode = Constants.HistoryPupilMode.Daily
            };

            IntelliConnection dataConnection = IntelliConnection.GetFreeConnection();
            IDbTransaction transaction = dataConnection.Connection.BeginTransaction();

            try
            {
                HistoryPupil.CleanThisHistory(historyPupil.PupilHistoryDate, Constants.HistoryPupilMode.Daily, transaction);
                // Each object must get the transaction before Insert so that its write joins the
                // same commit or rollback.
                historyPupil.Transaction = transaction;
                historyPupil.Insert();

                foreach (DataRow row in tbPupilData.Tables[0].Rows)
                {
                    HistoryPupilSummary historyPupilSummary = new HistoryPupilSummary()
                    {
                        Transaction = transaction,
                        HistoryPupilId = historyPupil.Id,
                        Status = DataConvert.ToInt16(row["status"]),
                        PaymentSituation = DataConvert.ToInt16(row["situation"]),
                        Quantity = DataConvert.ToInt32(row["quantity"])
                    };
                    historyPupilSummary.Insert();
                }

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();

            }
            finally
            {
                dataConnection.Free();
            }
        }

        /// <summary>
        /// Writes a monthly snapshot: one HistoryPupil row, one HistoryProduct row per product
        /// grouping and one RelHistoryPupil row per enrol action of the current year and month. It
        /// uses the same clean, insert, commit or silent rollback pattern as the daily summary.
        /// </summary>
        private static void UpdateHistoryPupilProduct()
        {
            DataSet tbPupilData = Pupil.SelectToHistory();
            DataSet tbPupilEnroll = Pupil.SelectPupilEnrollStatus(DateTime.Now.Year, DateTime.Now.Month);

            HistoryPupil historyPupil = new HistoryPupil()
            {
                PupilHistoryDate = DateTime.Now,
                HistoryPupilMode = Constants.HistoryPupilMode.Monthly
            };

            IntelliConnection dataConnection = IntelliConnection.GetFreeConnection();
            IDbTransaction transaction = dataConnection.Connection.BeginTransaction();

            try
            {
                HistoryPupil.CleanThisHistory(historyPupil.PupilHistoryDate, Constants.HistoryPupilMode.Monthly, transaction);
                historyPupil.Transaction = transaction;
                historyPupil.Insert();

                foreach (DataRow row in tbPupilData.Tables[0].Rows)
                {
                    HistoryProduct historyProduct = new HistoryProduct
                    {
                        HistoryPupilId = historyPupil.Id,
                        Transaction = transaction,
                        ProductlId = DataConvert.ToInt64(row["product_id"]),
                        ClassLevelId = DataConvert.ToInt64(row["class_level_id"]),
                        EmployeeId = DataConvert.ToInt64(row["employee_id"]),
                        TotalPupils = DataConvert.ToDecimal(row["total_pupils"]),
                        TotalValue = DataConvert.ToDecimal(row["total_value"]),
                        RoomId = DataConvert.ToInt64(row["room_id"])
                    };
                    historyProduct.Insert();
                }

                foreach (DataRow row in tbPupilEnroll.Tables[0].Rows)
                {
                    RelHistoryPupil relHistoryPupil = new RelHistoryPupil
                    {
                        HistoryPupilId = historyPupil.Id,
                        Transaction = transaction,
                        PupilId = DataConvert.ToInt64(row["ID"]),
                        EnrollStatus = DataConvert.ToInt16(row["action"]),
                        ActionDate = DataConvert.ToDateTime(row["action_date"])
                    };
                    relHistoryPupil.Insert();
                }

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();

            }
            finally
            {
                dataConnection.Free();
            }
        }

        /// <param name="loopTime">Tempo a ser esperado entre cada loop</param>
        public static void FixDistricts(int loopTime)
        {
            // Runs only on the background server. It resumes at the person index saved in the
            // registry and stops when Terminate was called or the internet drops. For each person
            // it finds the district from the zip code, or from the address and then the zip code,
            // and sleeps loopTime milliseconds. District.DeleteNotUsed runs after the loop on
            // every machine, background server or not.
            if (AllThingsManager.Instance.IsBackgroundServer())
            {
                List<Person> personList = Person.SelectAll();

                for (int j = AppRegistry.Instance.FixDisctrictCount; j < personList.Count && (_isRunning && AllThingsManager.Instance.IsInternetConnected); j++)
                {
                    Person person = personList[j];
                    // A city with no letters is replaced by a fixed default city and state and
                    // saved before the lookup.
                    if (StringUtil.GetOnlyCharacters(person.City) == string.Empty)
                    {
                        person.City = "Curitiba";
                        person.State = "PR";
                        person.Update();
                    }

                    ControlsLib.ZipCode.ZipCodeFinder zipCodeFinder = new ControlsLib.ZipCode.ZipCodeFinder
                    {
                        Address = person.Address,
                        City = person.City,
                        Uf = person.State,
                        ZipCode = person.Cep
                    };

                    // Zip code first. If that fails, the address lookup can yield a zip code,
                    // which is then looked up and, on success, saved on the person together with
                    // the district.
                    if (zipCodeFinder.LoadByZipCode())
                    {
                        Person.UpdateDistrict(person, zipCodeFinder.District);
                    }
                    else
                    {
                        if (zipCodeFinder.LoadByAddress())
                        {
                            if (zipCodeFinder.LoadByZipCode())
                            {
                                Person.UpdateDistrict(person, zipCodeFinder.District);

                                person.Cep = zipCodeFinder.ZipCode;
                                person.Update();
                            }
                        }
                    }

                    // Stores the index of the person just handled, so the next run starts again at
                    // that same person. Once the stored index reaches the list length, the loop no
                    // longer runs.
                    AppRegistry.Instance.FixDisctrictCount = j;


                    Thread.Sleep(loopTime);
                }
            }
            District.DeleteNotUsed();
        }

        public static void DisablePupil(long pupilId, long employeeId)
        {
            // Cancels every plan relation whose status is Locked or lower, then marks the pupil
            // Off and clears their teacher.
            List<RelPupilScheme> relPupilSchemes = RelPupilScheme.GetByPupil(pupilId).Where(x => x.Status <= Constants.PupilStatus.Locked).ToList<RelPupilScheme>();

            foreach (RelPupilScheme relPupilScheme in relPupilSchemes)
            {
                PupilUtil.CancelRelPupilScheme(relPupilScheme.Id, employeeId);

            }

            Pupil pupil = new Pupil(pupilId);
            pupil.Status = Constants.PupilStatus.Off;
            pupil.TeacherEmployeeId = 0;
            pupil.Update();
        }

        #region Mail

        /// <summary>
        /// Replaces every $NOME_DO_ALUNO$, $DIAS$ and $NOME_DA_ACADEMIA$ in the subject with the
        /// person's name, the missing-days setting written with the invariant culture, and the name
        /// of the first academy record. That last lookup needs at least one academy to exist.
        /// </summary>
        private static string GetMailSubjectFromPupilPerson(Person person, string subject)
        {
            string strMessage = subject;


            strMessage = strMessage.Replace("$NOME_DO_ALUNO$", person.Name).Replace("$DIAS$",
                AppRegistry.Instance.MissingDaysToSendEmail.ToString(CultureInfo.InvariantCulture)).Replace("$NOME_DA_ACADEMIA$",
                AcademyInfo.SelectAll(null)[0].Name);

            return strMessage;
        }

        #endregion

        /// <summary>
        /// Records a classless enrolment (class id 0) for an activity. It links the first scheme
        /// item returned for that pupil and activity, or 0 when there is none, and uses the current
        /// user's employee.
        /// </summary>
        internal static void EnrollPupilWithoutClass(long pupilId, long activityId, long teacherEmployeeId)
        {
            List<SchemeItem> schemasModality = SchemeItem.SelectWhere(pupilId, activityId);
            
            EnrolledHistory enrolledHistory = new EnrolledHistory()
            {
                PupilClassId = 0,
                PupilId = pupilId,
                Status = Constants.EnrollStatus.Enroll,
                EventDate = System.DateTime.Now,
                EmployeeId = Employee.GetByPersonId(LastAuthenticatedPerson.Instance.PersonId).Id,
                ActivityId = activityId,
                TeacherEmployeeId = teacherEmployeeId,
                SchemeItemId = (schemasModality.Count > 0) ? schemasModality[0].Id : 0
            };
            enrolledHistory.Insert();
        }

        /// <summary>
        /// Repairs enrolment data in bulk around a default activity looked up by name. It fills
        /// missing activity ids, removes duplicate class relations, makes sure every class relation
        /// has an Enroll event, fills teacher, activity and scheme item on all history, and
        /// rebuilds the default activity's history for plans paid or cancelled within the last
        /// month.
        /// </summary>
        public static void AdjustEnrollsHistory()
        {
            Activity defaultActivity = Activity.GetByName("Musculação");
            // Rows where class and activity are both null, or both 0, are counted as classless
            // entries of the default activity.
            DataObjectRow.ExecuteNonQuery("update  enrolled_history eh set activity_id = ? \r\n" +
                                            "                            where (pupil_class_id is null  and  activity_id is null) or\r\n" +
                                            "                                (pupil_class_id = 0  and  activity_id = 0)\r\n" +
                                            "                                ", defaultActivity.Id);

            string deleteDuplicatedClass = " delete from rel_pupil_class rpc2 where \r\n\r\n" +
                                            "                                rpc2.id in (\r\n" +
                                            "                                 select min(RPC.ID) from rel_pupil_class rpc\r\n" +
                                            "                                group by rpc.PUPIL_CLASS_ID,\r\n" +
                                            "                                rpc.PUPIL_ID\r\n" +
                                            "                                having count(RPC.ID) > 1 )";


            string selectDuplicatedClass = "   select min(RPC.ID) from rel_pupil_class rpc\r\n" +
                                            "                                    group by rpc.PUPIL_CLASS_ID,\r\n" +
                                            "                                    rpc.PUPIL_ID\r\n" +
                                            "                                    having count(RPC.ID) > 1 ";
            // Each delete removes only the lowest id of each duplicate group, so it repeats until
            // no group remains. Example: three rows for one pupil and class take two passes and
            // leave the row with the highest id.
            while (DataObjectRow.Select(selectDuplicatedClass).Count > 0)
            {
                DataObjectRow.ExecuteNonQuery(deleteDuplicatedClass);
            }

            foreach (RelPupilClass relPupilClass in RelPupilClass.SelectAll())
            {
                List<EnrolledHistory> historyList = EnrolledHistory.SelectEnrollStatus(DateTime.MinValue, DateTime.Now, -1, -1, -1, -1, relPupilClass.PupilClassId, relPupilClass.PupilId);
                DateTime enrollDate = DateTime.Now;
                List<RelPupilScheme> schemes = RelPupilScheme.GetByPupil(relPupilClass.PupilId, true);
                if (schemes.Count > 0)
                {
                    enrollDate = schemes[0].InitialDate;
                }
                // The enrolment date is the first plan's InitialDate, or now when there is no
                // plan, and is never earlier than a fixed floor date.
                if (enrollDate < new DateTime(2000, 1, 1))
                {
                    enrollDate = new DateTime(2000, 1, 1);
                }

                // A relation with no history gets an Enroll event. One whose first history entry
                // is a Disenroll gets a new Enroll with the class's teacher, activity and scheme
                // item.
                if (historyList.Count == 0)
                {
                    /// Adiciona somente inscrições sem cancelamento
                    new EnrolledHistory()
                    {
                        PupilId = relPupilClass.PupilId,
                        PupilClassId = relPupilClass.PupilClassId,
                        EventDate = enrollDate,
                        Status = Constants.EnrollStatus.Enroll
                    }.Insert();
                }
                else if (Convert.ToInt32(historyList[0].Status) == Constants.EnrollStatus.Disenroll)
                {
                    PupilClass pclass = new PupilClass(relPupilClass.PupilClassId);
                    new EnrolledHistory()
                    {
                        PupilId = relPupilClass.PupilId,
                        PupilClassId = relPupilClass.PupilClassId,
                        EventDate = enrollDate,
                        Status = Constants.EnrollStatus.Enroll,
                        TeacherEmployeeId = pclass.TeacherId,
                        SchemeItemId = relPupilClass.SchemeItemId,
                        ActivityId = pclass.ActivityId
                    }.Insert();
                }
            }

            foreach (EnrolledHistory enrolled in EnrolledHistory.SelectAll())
            {
                // Classless entries keep their own values and only fill zeros: the default
                // activity and the pupil's teacher. Entries with a class always take the teacher
                // and activity from the class.
                if (enrolled.PupilClassId == 0)
                {
                    /// quando não tem vinculo com classe
                    if (enrolled.ActivityId == 0)
                    {
                        enrolled.ActivityId = defaultActivity.Id;
                    }

                    if (enrolled.TeacherEmployeeId == 0)
                    {
                        enrolled.TeacherEmployeeId = new Pupil(enrolled.PupilId).TeacherEmployeeId;
                    }
                }
                else
                {
                    PupilClass pupilclass = new PupilClass(enrolled.PupilClassId);
                    enrolled.TeacherEmployeeId = pupilclass.TeacherId;
                    enrolled.ActivityId = pupilclass.ActivityId;
                }

                bool foundScheme = false;

                // All of the pupil's plans are scanned in id order, and each matching item
                // overwrites the last, so the last match found is kept.
                foreach (RelPupilScheme relPupilScheme in RelPupilScheme.GetByPupil(enrolled.PupilId).OrderBy(x => x.Id))
                {
                    foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(relPupilScheme.SchemeId))
                    {
                        Product product = new Product(schemeItem.ProductId);
                        if (product.ActivityId == enrolled.ActivityId)
                        {
                            enrolled.SchemeItemId = schemeItem.Id;
                            foundScheme = true;
                        }
                    }
                }

                // An entry with no matching scheme item is deleted only when it belongs to the
                // default activity. Other unmatched entries are left as they are and are not
                // updated.
                if (!foundScheme)
                {
                    if (enrolled.ActivityId == defaultActivity.Id)
                    {
                        enrolled.Delete();
                    }
                }
                else
                {
                    enrolled.Update();
                }
            }

            // Covers relations whose Pay is within the last month, for each of their
            // default-activity items. Without any history, an Enroll dated one month back is
            // added. If the only history is an Enroll and the plan started over a month ago, all
            // of that history is replaced by one such Enroll.
            foreach (RelPupilScheme item in RelPupilScheme.SelectAll()
                                            .Where(x => x.Pay > DateTime.Now.AddMonths(-1)))
            {
                List<SchemeItem> schemaItems = SchemeItem.SelectByScheme(item.SchemeId);
                foreach (SchemeItem schema in schemaItems.Where(x => new Product(x.ProductId).ActivityId == defaultActivity.Id))
                {
                    List<EnrolledHistory> enrolledHistory = EnrolledHistory.SelectEnrollStatus(DateTime.MinValue, DateTime.Now.AddMonths(-1), defaultActivity.Id, -1, -1, -1, -1, item.PupilId);
                    if (enrolledHistory.Count == 0)
                    {
                        List<EnrolledHistory> enrolledHistoryTicket = EnrolledHistory.SelectEnrollStatus(DateTime.MinValue, DateTime.Now, defaultActivity.Id, -1, -1, -1, -1, item.PupilId);
                        if (enrolledHistoryTicket.Count == 0)
                        {
                            new EnrolledHistory()
                            {
                                PupilId = item.PupilId,
                                PupilClassId = 0,
                                EventDate = DateTime.Now.AddMonths(-1),
                                Status = Constants.EnrollStatus.Enroll,
                                TeacherEmployeeId = new Pupil(item.PupilId).TeacherEmployeeId,
                                SchemeItemId = schema.Id,
                                ActivityId = defaultActivity.Id
                            }.Insert();
                        }
                        else if (enrolledHistoryTicket[0].Status == Constants.EnrollStatus.Enroll)
                        {
                            if (item.InitialDate < DateTime.Now.AddMonths(-1))
                            {
                                EnrolledHistory.DeleteWhere(defaultActivity.Id, item.PupilId);
                                new EnrolledHistory()
                                {
                                    PupilId = item.PupilId,
                                    PupilClassId = 0,
                                    EventDate = DateTime.Now.AddMonths(-1),
                                    Status = Constants.EnrollStatus.Enroll,
                                    TeacherEmployeeId = new Pupil(item.PupilId).TeacherEmployeeId,
                                    SchemeItemId = schema.Id,
                                    ActivityId = defaultActivity.Id
                                }.Insert();
                            }
                        }
                    }
                    else if (enrolledHistory[0].Status == Constants.EnrollStatus.Disenroll)
                    {
                        EnrolledHistory.DeleteWhere(defaultActivity.Id, item.PupilId);
                        new EnrolledHistory()
                        {
                            PupilId = item.PupilId,
                            PupilClassId = 0,
                            EventDate = DateTime.Now.AddMonths(-1),
                            Status = Constants.EnrollStatus.Enroll,
                            TeacherEmployeeId = new Pupil(item.PupilId).TeacherEmployeeId,
                            SchemeItemId = schema.Id,
                            ActivityId = defaultActivity.Id
                        }.Insert();
                        new EnrolledHistory()
                        {
                            PupilId = item.PupilId,
                            PupilClassId = 0,
                            EventDate = DateTime.Now,
                            Status = Constants.EnrollStatus.Disenroll,
                            TeacherEmployeeId = new Pupil(item.PupilId).TeacherEmployeeId,
                            SchemeItemId = schema.Id,
                            ActivityId = defaultActivity.Id
                        }.Insert();
                    }
                }

            }

            // Plans cancelled within the last month are closed for the default activity by the
            // classless branch of DisenrollPupil (class id 0).
            foreach (RelPupilScheme item in RelPupilScheme.SelectAll()
                                           .Where(x => x.Status == Constants.PupilStatus.Canceled &&
                                                       x.CancelDate > DateTime.Now.AddMonths(-1)))
            {
                List<SchemeItem> schemaItems = SchemeItem.SelectByScheme(item.SchemeId);
                foreach (SchemeItem schema in schemaItems.Where(x => new Product(x.ProductId).ActivityId == defaultActivity.Id))
                {
                    DisenrollPupil(item.PupilId, 0, schema.Id);
                }

            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes the pupil and their person. If the delete throws,
        /// the join dialog opens and its result decides the return value. A No answer returns false
        /// without any change.
        /// </summary>
        public static bool RemovePupil(long pupilId)
        {
            Pupil pupil = new Pupil(pupilId);
            Person person = new Person(Convert.ToInt64(pupil.PersonId));
            bool removed = false;
            if (MessageBox.Show(string.Format("Você deseja remover o aluno '{0}' ?", person.Name),
                "Atenção",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    pupil.Delete();
                    person.Delete();
                    removed = true;
                }
                catch
                {
                    using (DlgJoinPupils dlg = new DlgJoinPupils(pupilId))
                    {
                        dlg.ShowDialog();
                        removed = dlg.WasPupilRemoved;
                    }
                }
            }
            return removed;
        }

        public static void UpdateRegistrationDate(long pupilId)
        {
            Pupil pupil = new Pupil(pupilId);
            // Days counts whole days only. Example: with a limit of 30, 31 days since registration
            // resets the date to now, while 30 days and some hours does not.
            if ((DateTime.Now - pupil.RegistrationDate).Days > AppRegistry.Instance.DaysToRegistrationCount)
            {
                pupil.RegistrationDate = DateTime.Now;
                pupil.Update();
            }
        }

        public static void PrintExtraClass(long pupilExtraClassId)
        {
            // The font is set on the shared print manager and stays in effect for later prints as
            // well.
            PrintManager.Instance.DefaultFont = new Font("Courier New", 8, FontStyle.Bold);
            PrintManager.Instance.Print(PupilExtraClassUtil.MakeReceiptExtraClassToPrint(pupilExtraClassId, PrintManager.Instance.PrinterColumns),
            "Aula extra", "");
        }

        /// <summary>
        /// Keeps the classless enrolment of a pupil and activity in step with their teacher and
        /// status. A pupil who is not Off and whose last event was a Disenroll is enrolled again. A
        /// change of teacher closes the last event with a Disenroll and, unless the pupil is Off,
        /// re-enrols with the new teacher. With no history, the pupil is enrolled unless Off.
        /// </summary>
        public static void UpdateEnrollHistoryWithoutClass(long pupilId, long activityId, long teacherEmployeeId, int pupilStatus)
        {
            EnrolledHistory enrolledHistory = EnrolledHistory.SelectLast(pupilId, activityId);

            if (enrolledHistory.Id > 0)
            {
                if (enrolledHistory.Status == Constants.EnrollStatus.Disenroll && pupilStatus != Constants.PupilStatus.Off)
                {
                    EnrollPupilWithoutClass(pupilId, activityId, teacherEmployeeId);
                }
                else if (enrolledHistory.TeacherEmployeeId != teacherEmployeeId)
                {
                    enrolledHistory.EventDate = System.DateTime.Now;
                    enrolledHistory.Status = Constants.EnrollStatus.Disenroll;
                    enrolledHistory.Insert();

                    if (pupilStatus != Constants.PupilStatus.Off)
                    {
                        EnrollPupilWithoutClass(pupilId, activityId, teacherEmployeeId);
                    }
                }
            }
            else
            {
                if (pupilStatus != Constants.PupilStatus.Off)
                {
                    EnrollPupilWithoutClass(pupilId, activityId, teacherEmployeeId);
                }
            }
        }

        /// <summary>
        /// Adds a frequency record only when the last one for this pupil and activity is older than
        /// the window, one hour by default. Example: last at 10:20, a call at 11:05 is skipped (45
        /// minutes) and one at 11:25 is recorded.
        /// </summary>
        public static void RegisterFrequency(long pupilId, long activityId, TimeSpan? timeSpan = null)
        {
            if (timeSpan == null)
            {
                timeSpan = new TimeSpan(1, 0, 0);
            }

            if ((System.DateTime.Now - Frequency.GetLastFrequencyByPupil(pupilId, activityId)) < timeSpan)
            {
                return;
            }

            Frequency frequency = new Frequency();
            frequency.PupilID = pupilId;
            frequency.FrequencyDate = System.DateTime.Now;
            frequency.ActivityId = activityId;
            frequency.Insert();
        }

        /// <summary>
        /// Records a frequency at the given moment with no window check, so repeated calls add
        /// repeated rows.
        /// </summary>
        public static void RegisterFrequency(long pupilId, long activityId, DateTime presenceMoment)
        {
            Frequency frequency = new Frequency();
            frequency.PupilID = pupilId;
            frequency.FrequencyDate = presenceMoment;
            frequency.ActivityId = activityId;
            frequency.Insert();
        }

        internal static void SendPupilReports()
        {
        }

        /// <summary>
        /// Data contract for the geometry part of a geocoding result; the member names are lower
        /// case so they match the JSON keys.
        /// </summary>
        [DataContract]
        public class ChampGeometry
        {
            [DataMember]
            public ChampLocation location { get; set; }
        }

        /// <summary>
        /// Top level of the geocoding response. Only the results array is mapped, and any other
        /// keys in the JSON are ignored.
        /// </summary>
        [DataContract]
        public class ChampList
        {
            [DataMember]
            public ChampResults[] results;
        }

        /// <summary>
        /// Latitude and longitude are read from the JSON numbers straight into decimal.
        /// </summary>
        [DataContract]
        public class ChampLocation
        {
            [DataMember]
            public decimal lat { get; set; }

            [DataMember]
            public decimal lng { get; set; }
        }

        /// <summary>
        /// One entry of the results array; GetAllPupilPersonsLackingCoordinates uses only the first
        /// one.
        /// </summary>
        [DataContract]
        public class ChampResults
        {
            [DataMember]
            public ChampGeometry geometry { get; set; }
        }
    }
}
