/*
 * Decides whether a pupil may enter at a given moment. It tries, in order, free hours, extra
 * classes, the weekday's regular classes, paid schemes with their class or category schedules, and
 * finally an unused loose class. Through ref parameters it reports why access was refused or which
 * product and activity admitted the pupil. A weekly helper counts the distinct days with tickets,
 * for products limited by frequency. The other methods are maintenance jobs: recording absences
 * since the last check, sending last month's pupil status totals to the cloud web service, and
 * running history repairs in a fixed order, including one that reconciles enrolment history with
 * enrolments.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using System.Data.Entity;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.Validation;
using Bridevan.Biblioteca.DatabaseLib.Util;
using AccessTicket = Caldazo.Academy.Lib.DataObjects.AccessTicket;
using LooseClass = Caldazo.Academy.Lib.DataObjects.LooseClass;
using Product = Caldazo.Academy.Lib.DataObjects.Product;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;
using PupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass;
using RelPupilClass = Caldazo.Academy.Lib.DataObjects.RelPupilClass;
using RelPupilScheme = Caldazo.Academy.Lib.DataObjects.RelPupilScheme;
using SchemeItem = Caldazo.Academy.Lib.DataObjects.SchemeItem;

#endregion

namespace Caldazo.Academy.Lib.Util
{
    public partial class PupilUtil
    {
        /// <summary>
        /// Returns true as soon as one rule admits the pupil. Each refusing step may overwrite
        /// message, so the value left is from the last branch reached. The free-hour and
        /// extra-class paths return true without touching message. Only productId is reset.
        /// productId and activityId are written only where a scheme class or product admits the
        /// pupil, so otherwise productId stays 0 and activityId keeps the caller's value.
        /// </summary>
        public static bool CanPupilAccess(long pupilId, DateTime? date, ref EnumsUtil.EnumAccessError message, ref long productId, ref long activityId, Hashtable specialFields = null, bool useLooseClass = true)
        {
#region
            Pupil pupil;
            List<FreeSchedule> frees;
            List<PupilClass> extraClassesInDate;
            bool pupilHasExtraClassInDateEntry;
            List<PupilClass> classesInDate;
            PupilClass pupilClassInDate;
            bool pupilClassInDateHasValue;
            List<RelPupilScheme> relation;
            RelPupilScheme schemeInvalid;
            DataRow schemeClassInValid;
            List<SchemeItem> items;
            List<Product> productItems;
            List<CategorySchedule> itemProduct;
            bool itemProductHasValue;
            List<LooseClass> entriesNotUsed;
#endregion
            productId = 0;

            pupil = new Pupil(pupilId);
            frees = FreeSchedule.SelectAll();
            // With no date given, the check uses the current moment.
            DateTime verifyDate = DateTime.Now;

            if (date != null)
            {
                verifyDate = DataConvert.ToDateTime(date);
            }

            // Free hours admit only a pupil whose status is Normal. The lower test opens the free
            // period early by the tolerance in minutes: with a start of 14:00 and a tolerance of
            // 10, access is admitted from 13:50.
            // The upper test is strict, so 17:xx is refused when the free period ends at 17:30.
            if (frees.Any(
                    x =>
                        x.DayOfWeek == DataConvert.ToInt32(verifyDate.DayOfWeek) &&
                        (verifyDate.TimeOfDay >=
                         x.InitialTimetable.AddMinutes(
                         -SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstileMinutesTolerance).TimeOfDay &&
                         verifyDate.Hour < x.FinalTimetable.Hour)) && pupil.Status == Constants.PupilStatus.Normal)
                return true;

            // Extra classes use a wider window: the start less the registry tolerance plus the
            // class's own AdditionalMinutesTolerance, and the end plus
            // TurnstileFinalMinutesTolerance. For example, a class from 08:00 to 09:00 with
            // tolerances 10 and 5 and a final tolerance of 15 admits from 07:45 to 09:15.
            extraClassesInDate = PupilClass.SelectExtraPupilClassesInDate(pupilId, verifyDate);
            pupilHasExtraClassInDateEntry = extraClassesInDate.Any(
                x =>
                    verifyDate.TimeOfDay >=
                    x.InitialTimetable.AddMinutes(
                        -(SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstileMinutesTolerance + x.AdditionalMinutesTolerance))
                        .TimeOfDay &&
                    verifyDate.TimeOfDay <=
                    x.FinalTimetable.AddMinutes(
                        SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstileFinalMinutesTolerance).TimeOfDay);

            if (pupilHasExtraClassInDateEntry) return true;


            // Only the pupil's classes for the weekday of verifyDate are loaded; the arguments
            // true and 1 are passed as they stand. If any class exists that day, message becomes
            // OutTime, so a pupil who has classes but arrives outside every window is told OutTime
            // unless a later step changes it.
            classesInDate = PupilClass.SelectByPupilId(pupilId, (int)verifyDate.DayOfWeek, true, 1);

            if (classesInDate.Count > 0)
            {
                message = EnumsUtil.EnumAccessError.OutTime;
            }
            // Uses the same window rule as the extra classes, and takes the first class that
            // matches.
            pupilClassInDate = classesInDate.FirstOrDefault(
                        x =>
                            verifyDate.TimeOfDay >=
                            x.InitialTimetable.AddMinutes(
                                -(SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstileMinutesTolerance + x.AdditionalMinutesTolerance))
                                .TimeOfDay &&
                            verifyDate.TimeOfDay <=
                            x.FinalTimetable.AddMinutes(
                                SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstileFinalMinutesTolerance).
                                TimeOfDay);

            pupilClassInDateHasValue = pupilClassInDate != null;

            if (pupilClassInDateHasValue)
            {
                message = EnumsUtil.EnumAccessError.None;
                return true;
            }


            // From here the message follows the pupil's scheme relations. PupilOff overrides
            // PayExpired. A relation with status 10 then sets EnrollLocked, taking precedence over
            // status 11 (SchemeCanceled) and over PupilOff. A pupil with no relation at all gets
            // NotSchemeActive.
            relation = RelPupilScheme.GetByPupil(pupilId);

            if (relation.Count > 0)
            {
                message = EnumsUtil.EnumAccessError.PayExpired;
                if (pupil.Status == Constants.PupilStatus.Off)
                {
                    message = EnumsUtil.EnumAccessError.PupilOff;
                }
                if (relation.Any(item => item.Status == 10))
                {
                    message = EnumsUtil.EnumAccessError.EnrollLocked;
                }
                else if (relation.Any(item => item.Status == 11))
                {
                    message = EnumsUtil.EnumAccessError.SchemeCanceled;
                }
            }
            else
            {
                message = EnumsUtil.EnumAccessError.NotSchemeActive;
            }


            // Takes the first relation with status 0 that has started (InitialDate before
            // verifyDate) and whose Pay date plus TurnstilePupilSchemeTolerance days is still
            // after the day. For example, if Pay is the 10th with no time part and the tolerance
            // is 3, the relation qualifies through the 12th and no longer on the 13th.
            schemeInvalid =
                relation.Find(
                    x =>
                        verifyDate.Date <
                        x.Pay.AddDays(SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstilePupilSchemeTolerance) &&
                        x.InitialDate < verifyDate && x.Status == 0);

            if (schemeInvalid != null)
            {
                // Applies the same time window as the class check above, but to the DataSet rows
                // of SelectByPupilIdWithProduct, called here with false. The timetable and
                // tolerance are read from named columns. The first row that matches supplies
                // product_id and activity_id.
                schemeClassInValid =
                    PupilClass.SelectByPupilIdWithProduct(pupilId, (int)verifyDate.DayOfWeek, false, 1)
                              .Tables[0].Rows.Cast<DataRow>()
                              .Where(
                                  x =>
                                      verifyDate.TimeOfDay >=
                                      DataConvert.ToDateTime(x["INITIAL_TIMETABLE"])
                                                .AddMinutes(
                                                    -(SingletonPattern<RegistryData.AppRegistry>.Instance.
                                                          TurnstileMinutesTolerance +
                                                      DataConvert.ToInt32(x["ADDITIONAL_MINUTES_TOLERANCE"])))
                                                .TimeOfDay &&
                                      verifyDate.TimeOfDay <=
                                      DataConvert.ToDateTime(x["FINAL_TIMETABLE"])
                                                .AddMinutes(
                                                    SingletonPattern<RegistryData.AppRegistry>.Instance.
                                                        TurnstileFinalMinutesTolerance).TimeOfDay)
                              .FirstOrDefault();

                // OutTime is the default refusal on the scheme path, and it stays if nothing below
                // admits the pupil.
                message = EnumsUtil.EnumAccessError.OutTime;

                if (schemeClassInValid != null)
                {
                    message = EnumsUtil.EnumAccessError.None;
                    productId = DataConvert.ToInt64(schemeClassInValid["product_id"]);
                    activityId = DataConvert.ToInt64(schemeClassInValid["activity_id"]);
                    return true;
                }

                // Loads one Product per scheme item of the pupil and keeps only products whose
                // release rule is CategorySchedule or CategoryScheduleAndFrequencyLimited; only
                // these can admit the pupil outside a class.
                items = SchemeItem.GetFromPupil(pupilId);
                productItems =
                    items.Select(x => new Product(x.ProductId)).Where(
                        x =>
                            x.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule ||
                            x.ProductReleaseRule == Constants.ProductReleaseRule.CategoryScheduleAndFrequencyLimited)
                         .ToList();

                if (productItems.Count > 0)
                {
                    message = EnumsUtil.EnumAccessError.OutTime;
                    foreach (Product item in productItems)
                    {
                        // A product with CategoryId 0 or less has no schedule to match.
                        // CategorySchedule admits at once. The frequency-limited rule admits while
                        // the weekly count stays within Frequency; otherwise the loop moves on to
                        // the next product.
                        if (item.CategoryId <= 0)
                        {
                            if (item.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule)
                            {
                                message = EnumsUtil.EnumAccessError.None;
                                productId = item.Id;
                                activityId = item.ActivityId;
                                return true;
                            }
                            message = EnumsUtil.EnumAccessError.FrequencyExceeded;
                            // Example: with Frequency 2 and tickets on Monday and Tuesday, a check
                            // on Thursday counts 3, which is more than 2, so this product is
                            // skipped.
                            if (GetTicketAccessCount(pupil.PersonId, item, verifyDate) > item.Frequency)
                                continue;

                            productId = item.Id;
                            activityId = item.ActivityId;
                            return true;
                        }

                        // For a product with a category, a schedule entry on the same weekday must
                        // cover verifyDate. The window is built from the day's date plus the
                        // entry's TimeSpans, widened by the registry tolerances only, without any
                        // per-class additional minutes.
                        itemProduct = CategorySchedule.SelectByProductId(item.Id);
                        itemProductHasValue =
                            itemProduct.Any(
                                x =>
                                    x.DayOfWeek == DataConvert.ToInt32(verifyDate.DayOfWeek) &&
                                    verifyDate >=
                                    verifyDate.Date.Add(x.InitialTimetable).AddMinutes(
                                        -1 *
                                        SingletonPattern<RegistryData.AppRegistry>.Instance.
                                            TurnstileMinutesTolerance) &&
                                    verifyDate <=
                                    verifyDate.Date.Add(x.FinalTimetable).AddMinutes(
                                        SingletonPattern<RegistryData.AppRegistry>.Instance.
                                            TurnstileFinalMinutesTolerance));

                        if (itemProductHasValue)
                        {
                            if (item.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule)
                            {
                                message = EnumsUtil.EnumAccessError.None;
                                productId = item.Id;
                                activityId = item.ActivityId;
                                return true;
                            }
                            message = EnumsUtil.EnumAccessError.FrequencyExceeded;
                            // Uses the same limit as the uncategorised case: the pupil is admitted
                            // while the count is at most Frequency.
                            if (GetTicketAccessCount(pupil.PersonId, item, verifyDate) <= item.Frequency)
                            {
                                productId = item.Id;
                                activityId = item.ActivityId;
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Covers a relation that is still paid and has status 0 but has not reached its
                // InitialDate. It replaces the earlier message with StartSchemeDateError.
                if (relation.Any(
                        x =>
                            verifyDate.Date <
                            x.Pay.AddDays(SingletonPattern<RegistryData.AppRegistry>.Instance.TurnstilePupilSchemeTolerance)
                            && x.Status == 0))
                    message = EnumsUtil.EnumAccessError.StartSchemeDateError;
            }

            // As a last resort, any unused loose class admits the pupil and sets message to None,
            // whatever earlier steps set.
            entriesNotUsed = LooseClass.SelectNotUsed(pupilId);
            if (entriesNotUsed.Count > 0)
            {
                // With useLooseClass false the pupil is admitted without spending an entry, so a
                // caller can check without consuming one. With true, only the first entry is
                // marked used (Status 1, UseDate now) and saved.
                if (useLooseClass)
                {
                    entriesNotUsed[0].UseDate = DateTime.Now;
                    entriesNotUsed[0].Status = 1;
                    entriesNotUsed[0].Update();
                }

                message = EnumsUtil.EnumAccessError.None;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts the days in the Sunday-to-Sunday week of date that have tickets for this person
        /// and product. The day of date itself always counts once, whether or not it already has a
        /// ticket.
        /// </summary>
        private static int GetTicketAccessCount(long personId, Product product, DateTime date)
        {
            // Sunday is DayOfWeek 0, so a Wednesday minus 3 days gives the Sunday before, and
            // endDate is the next Sunday.
            DateTime startDate = date.Date.AddDays(-(int)date.DayOfWeek);
            DateTime endDate = startDate.AddDays(7);
            List<AccessTicket> listTicket = AccessTicket.Select(personId, product.Id, startDate, endDate);

            // Tickets on the day itself are dropped and replaced by the +1, so several entries on
            // one day count once. For example, tickets on Monday, Monday and Wednesday, checked on
            // Thursday, give 2 distinct days plus 1, which is 3.
            int count =
                listTicket.Where(item => item.TicketDate.Date != date.Date)
                    .GroupBy(item => item.TicketDate.Date)
                    .Count() + 1;

            return count;
        }

        /// <summary>
        /// Records absences day by day from LastAbsencesVerifyDate up to yesterday, skipping any
        /// absence already stored.
        /// </summary>
        public static void VerifyPupilsPresences()
        {
            DateTime tempDate = SingletonPattern<RegistryData.AppRegistry>.Instance.LastAbsencesVerifyDate;

            // Looks back at most 7 days: if the last check was 20 days ago, the run starts 7 days
            // before today.
            if (tempDate < DateTime.Now.Date.AddDays(-7))
            {
                tempDate = DateTime.Now.Date.AddDays(-7);
            }

            var i = 0;

            // Today is never processed; the loop stops at the last full day before the current
            // date.
            while (tempDate.AddDays(i) < DateTime.Now.Date)
            {
                var relationClasses = RelPupilClass.GetAbsensesInDay(tempDate.AddDays(i));
                foreach (RelPupilClass item in relationClasses)
                {
                    // Inserts an absence only if none exists for that pupil, class and day. This
                    // matters because the stored date is the last processed day, which the next
                    // run processes again.
                    if (PupilAbsence.SelectByPupilAndClass(item.PupilId, item.PupilClassId, tempDate.AddDays(i)).Count ==
                        0)
                    {
                        var pa = new PupilAbsence
                                     {
                                         PupilId = item.PupilId,
                                         PupilClassId = item.PupilClassId,
                                         AbsenceDate = tempDate.AddDays(i)
                                     };
                        pa.Insert();
                    }
                }
                // The progress is saved after each day, so a failure during a later day does not
                // lose the days already finished.
                SingletonPattern<RegistryData.AppRegistry>.Instance.LastAbsencesVerifyDate = tempDate.AddDays(i);
                i++;
            }
        }


        /// <summary>
        /// Totals pupil summary quantities with status 0 for each history date in the past month
        /// and sends one total per date to the cloud web service.
        /// </summary>
        public static void SendPupilStatusToCloud()
        {
            var startDate = DateTime.Now.AddMonths(-1);
            const int status = 0;
            var pupilSummary = new DataObjects.HistoryPupilSummary();
            var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            AcademyEntities ctx = intelliContext.Context;

            // The join ties each summary to its history date. Because status is fixed at 0,
            // grouping by date and status yields one sum per date.
            var listSummary = (from hp in ctx.HistoryPupils
                               join hps in ctx.HistoryPupilSummaries on hp.Id equals hps.HistoryPupilId
                               where hp.HistoryPupilDate > startDate && status == hps.Status
                               group hps by new { hp.HistoryPupilDate, hps.Status }
                                   into g
                                   select new
                                              {
                                                  g.Key.HistoryPupilDate,
                                                  g.Key.Status,
                                                  Quantity = g.Sum(item => item.Quantity)
                                              }).ToListWithRetry();

            // listSummary is already a List (it is used with List.ForEach), so the context can be
            // released before the web calls start.
            intelliContext.Free();
            var cloudService = new CloudService.WebServiceSoapClient();
            long customerId = Validator.Instance.CustomerID;
            // Makes one web call per date. Each call sends the customer ID from the validator, the
            // registry's DatabaseKey, the date and the summed quantity; the status is not sent.
            listSummary.ForEach(item => cloudService.SendDatabasePupilStatus(customerId, SingletonPattern<RegistryData.AppRegistry>.Instance.DatabaseKey, item.HistoryPupilDate, item.Quantity));
        }

        /// <summary>
        /// Runs the history repairs in a fixed order, with pupil status fixed first and the
        /// enrolled-history reconciliation last.
        /// </summary>
        public static void UpdateHistory()
        {
            FixPupilStatus();
            UpdateHistoryPupilProduct();
            UpdateHistoryPupilSummary(5);
            FixEnrolledHistory();
        }

        /// <summary>
        /// Makes the enrolment history agree with the enrolments (EnrolledHistory.SelectListToFix):
        /// an enrolment whose latest history is not "enrolled" gets an Enroll entry, and a latest
        /// Enroll entry without an enrolment gets a Disenroll entry.
        /// </summary>
        public static void FixEnrolledHistory()
        {
            foreach (Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow row in DataObjects.EnrolledHistory.SelectListToFix())
            {
                // Missing values fall back to defaults: ids become 0 and status becomes Disenroll.
                // A row with an enrolment but no history status therefore gets an Enroll entry.
                long historyId = DataConvert.ToInt64(row["id"], 0L);
                int status = DataConvert.ToInt32(row["status"], Constants.EnrollStatus.Disenroll);
                long pupilId = DataConvert.ToInt64(row["pupil_id"], 0L);
                // A positive pupil_id means the row carries a current enrolment.
                if (pupilId > 0)
                {
                    // The latest history is already Enroll, so nothing is written for this row.
                    if (historyId > 0 && status == Constants.EnrollStatus.Enroll)
                        continue;
                    // The new Enroll entry copies class, activity and teacher from the row and
                    // leaves SchemeItemId unset.
                    new DataObjects.EnrolledHistory
                        {
                            PupilId = pupilId,
                            PupilClassId = DataConvert.ToInt64(row["pupil_class_id"], 0L),
                            ActivityId = DataConvert.ToInt64(row["activity_id"], 0L),
                            TeacherEmployeeId = DataConvert.ToInt64(row["teacher_id"], 0L),
                            Status = Constants.EnrollStatus.Enroll,
                            EventDate = DateTime.Now
                        }.Insert();
                }
                else if (historyId > 0 && status == Constants.EnrollStatus.Enroll)
                {
                    // There is no enrolment but the latest history says Enroll, so that entry is
                    // loaded to copy its fields, including SchemeItemId, into the Disenroll entry.
                    // Rows with neither an enrolment nor an Enroll history are left as they are.
                    var last = new DataObjects.EnrolledHistory(historyId);
                    new DataObjects.EnrolledHistory
                        {
                            PupilId = last.PupilId,
                            PupilClassId = last.PupilClassId,
                            ActivityId = last.ActivityId,
                            TeacherEmployeeId = last.TeacherEmployeeId,
                            SchemeItemId = last.SchemeItemId,
                            Status = Constants.EnrollStatus.Disenroll,
                            EventDate = DateTime.Now
                        }.Insert();
                }
            }
        }
    }
}
