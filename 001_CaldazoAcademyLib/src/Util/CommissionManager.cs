using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Keeps the teachers' commission periods (EMPLOYEE_COMMISSION) in step with the enrolments:
    /// one period per pupil, class and plan item paying it, from START_DATE to END_DATE, while the
    /// class teacher earns on it; a period still running ends at DateTime.MaxValue (as
    /// EmployeeCommission reads them). The rate is the teacher's commission or, for teachers paid
    /// per class, the class's (Constants.EmployeeCommissionType). Enrolling, disenrolling, changing
    /// a class, locking or unlocking a plan and paying it close and open periods here.
    /// </summary>
    public static class CommissionManager
    {
        /// <summary>The class changed (teacher, commission): its periods restart at date.</summary>
        public static void UpdatePupilClass(long pupilClassId, DateTime date)
        {
            foreach (EmployeeCommission period in EmployeeCommission.CloseAllByChangeDataPupilClass(pupilClassId))
                Close(period, date);

            var pupilClass = new PupilClass(pupilClassId);
            foreach (RelPupilClass rel in RelPupilClass.SelectByPupilClass(pupilClassId).Where(rel => rel.SchemeItemId > 0))
                Open(pupilClass, rel.SchemeItemId, rel.PupilId, date, null);
        }

        /// <summary>
        /// The pupil was enrolled in or disenrolled from the class through the plan item: the
        /// running period ends at date, and a new one starts while the enrolment exists.
        /// </summary>
        public static void UpdatePupilClass(long pupilClassId, long schemeItemId, long pupilId, DateTime date)
        {
            CloseRunning(pupilClassId, schemeItemId, pupilId, date, null);
            if (schemeItemId > 0 && RelPupilClass.SelectByPupilAndClass(pupilId, pupilClassId, schemeItemId).Id > 0)
                Open(new PupilClass(pupilClassId), schemeItemId, pupilId, date, null);
        }

        /// <summary>The pupil's plan (REL_PUPIL_SCHEME id) is locked from lockDate to releaseDate.</summary>
        public static void RelSchemePupilLock(long relPupilSchemeId, DateTime lockDate, DateTime releaseDate, long employeeId)
        {
            var relPupilScheme = new RelPupilScheme(relPupilSchemeId);
            Lock(relPupilScheme.SchemeId, relPupilScheme.PupilId, lockDate, releaseDate);
        }

        /// <summary>The plan (SCHEME id) is locked from lockDate to releaseDate.</summary>
        public static void RelSchemePupilLock(long schemeId, DateTime lockDate, DateTime releaseDate)
        {
            foreach (long pupilId in PupilsOf(schemeId))
                Lock(schemeId, pupilId, lockDate, releaseDate);
        }

        /// <summary>The plan's lock was lifted: its enrolments earn again from date.</summary>
        public static void RelSchemePupilUnlock(long schemeId, long pupilId, DateTime date)
        {
            foreach (SchemeItem item in SchemeItem.GetFromScheme(schemeId))
            {
                foreach (EmployeeCommission period in Periods(item.Id, pupilId, null).Where(p => p.StartDate > date))
                    period.Delete();
                foreach (RelPupilClass rel in RelPupilClass.SelectByPupilAndSchemeItem(pupilId, item.Id, -1))
                {
                    if (Running(rel.PupilClassId, item.Id, pupilId, null) == null)
                        Open(new PupilClass(rel.PupilClassId), item.Id, pupilId, date, null);
                }
            }
        }

        /// <summary>
        /// The plan was paid (its items' paid values changed): the periods running since oldDate
        /// restart with the new values from today.
        /// </summary>
        public static void UpdateScheme(long pupilId, long schemeId, DateTime oldDate, IDbTransaction transaction)
        {
            DateTime today = DateTime.Now.Date;
            foreach (SchemeItem item in SchemeItem.GetFromScheme(schemeId))
            {
                foreach (RelPupilClass rel in RelPupilClass.SelectByPupilAndScheme(pupilId, schemeId, transaction).Where(r => r.SchemeItemId == item.Id))
                {
                    CloseRunning(rel.PupilClassId, item.Id, pupilId, today, transaction);
                    Open(new PupilClass(rel.PupilClassId, transaction), item.Id, pupilId, today, transaction);
                }
            }
        }

        /// <summary>
        /// Daily check: every enrolment paid by a plan item has a running period, and running
        /// periods of enrolments that no longer exist end at date.
        /// </summary>
        public static void UpdateAll(DateTime date)
        {
            var enrolments = new HashSet<string>();
            foreach (RelPupilClass rel in RelPupilClass.SelectAll().Where(rel => rel.SchemeItemId > 0))
            {
                enrolments.Add(Key(rel.PupilClassId, rel.SchemeItemId, rel.PupilId));
                if (Running(rel.PupilClassId, rel.SchemeItemId, rel.PupilId, null) == null && !IsLocked(rel.SchemeItemId, rel.PupilId, date))
                    Open(new PupilClass(rel.PupilClassId), rel.SchemeItemId, rel.PupilId, date, null);
            }
            foreach (EmployeeCommission period in EmployeeCommission.SelectAll().Where(p => p.EndDate == DateTime.MaxValue))
            {
                if (!enrolments.Contains(Key(period.PupilClassId, period.SchemeItemId, period.PupilId)))
                    Close(period, date);
            }
        }

        private static void Lock(long schemeId, long pupilId, DateTime lockDate, DateTime releaseDate)
        {
            foreach (SchemeItem item in SchemeItem.GetFromScheme(schemeId))
            {
                foreach (EmployeeCommission period in Periods(item.Id, pupilId, null).Where(p => p.EndDate > lockDate))
                {
                    if (period.StartDate >= lockDate)
                    {
                        // Starts inside the lock: it moves to the release, or goes when it ends inside it.
                        if (period.EndDate <= releaseDate)
                        {
                            period.Delete();
                            continue;
                        }
                        period.StartDate = releaseDate;
                        period.Update();
                        continue;
                    }

                    DateTime endDate = period.EndDate;
                    Close(period, lockDate);
                    if (endDate > releaseDate)
                    {
                        var rest = Copy(period, null);
                        rest.StartDate = releaseDate;
                        rest.EndDate = endDate;
                        rest.Insert();
                    }
                }
            }
        }

        private static bool IsLocked(long schemeItemId, long pupilId, DateTime date)
        {
            var item = new SchemeItem(schemeItemId);
            return RelPupilScheme.GetByPupil(pupilId).Any(rps => rps.SchemeId == item.SchemeId && rps.Locked &&
                                                                 rps.LockDate <= date && rps.ReleaseDate > date);
        }

        private static IEnumerable<long> PupilsOf(long schemeId)
        {
            return SchemeItem.GetFromScheme(schemeId)
                             .SelectMany(item => RelPupilClass.SelectBySchemeItem(item.Id))
                             .Select(rel => rel.PupilId)
                             .Distinct()
                             .ToList();
        }

        private static List<EmployeeCommission> Periods(long schemeItemId, long pupilId, IDbTransaction transaction)
        {
            return EmployeeCommission.SelectAll().Where(p => p.SchemeItemId == schemeItemId && p.PupilId == pupilId).ToList();
        }

        private static EmployeeCommission Running(long pupilClassId, long schemeItemId, long pupilId, IDbTransaction transaction)
        {
            var last = EmployeeCommission.SelectLastEmployeeCommission(pupilClassId, schemeItemId, pupilId, transaction);
            return last != null && last.Id > 0 && last.EndDate == DateTime.MaxValue ? last : null;
        }

        private static void CloseRunning(long pupilClassId, long schemeItemId, long pupilId, DateTime date, IDbTransaction transaction)
        {
            var running = Running(pupilClassId, schemeItemId, pupilId, transaction);
            if (running != null)
                Close(running, date);
        }

        private static void Close(EmployeeCommission period, DateTime date)
        {
            if (period.StartDate >= date)
            {
                period.Delete();
                return;
            }
            period.EndDate = date;
            period.Update();
        }

        private static void Open(PupilClass pupilClass, long schemeItemId, long pupilId, DateTime date, IDbTransaction transaction)
        {
            if (pupilClass.Id <= 0 || pupilClass.TeacherId <= 0)
                return;
            var teacher = new Employee(pupilClass.TeacherId, transaction);
            if (teacher.CommissionType == Constants.EmployeeCommissionType.NotCommission)
                return;

            var schemeItem = new SchemeItem(schemeItemId, transaction);
            var product = new Product(schemeItem.ProductId, transaction);
            new EmployeeCommission(transaction)
                {
                    EmployeeId = teacher.Id,
                    ActivityId = pupilClass.ActivityId,
                    Frequency = product.Frequency,
                    FrequencyType = product.FrequencyType,
                    StartDate = date,
                    EndDate = DateTime.MaxValue,
                    PupilId = pupilId,
                    SchemeItemId = schemeItemId,
                    SchemeItemPayedValue = schemeItem.LastPayedValue,
                    PupilClassId = pupilClass.Id,
                    Commission = teacher.CommissionType == Constants.EmployeeCommissionType.ByPupilClasses
                                     ? pupilClass.Commission
                                     : teacher.Commission,
                    Discount = schemeItem.Discount
                }.Insert();
        }

        private static EmployeeCommission Copy(EmployeeCommission period, IDbTransaction transaction)
        {
            return new EmployeeCommission(transaction)
                {
                    EmployeeId = period.EmployeeId,
                    ActivityId = period.ActivityId,
                    Frequency = period.Frequency,
                    FrequencyType = period.FrequencyType,
                    PupilId = period.PupilId,
                    SchemeItemId = period.SchemeItemId,
                    SchemeItemPayedValue = period.SchemeItemPayedValue,
                    PupilClassId = period.PupilClassId,
                    Commission = period.Commission,
                    Discount = period.Discount
                };
        }

        private static string Key(long pupilClassId, long schemeItemId, long pupilId)
        {
            return pupilClassId + "/" + schemeItemId + "/" + pupilId;
        }
    }
}
