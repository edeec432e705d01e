/*
 * Builds lists of PupilClassEx for one pupil by merging the classes the pupil already holds with
 * the classes offered to them, converting every DataRow through CreatePupilClassEx. Each public
 * method first loads the static fields with the pupil's own classes, scheme links and, for extras,
 * extra-class data, then maps rows. CreatePupilClassEx reads those fields to pick each row's
 * status and description, so they must be loaded before any mapping starts. The fields are static,
 * so each call replaces what the previous call left. Result order is the pupil's own classes, then
 * extras where loaded, then available classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Controls.Helpers
{
    public class PupilClassHelper
    {
        private const int NoSchemeItemSelectedItem = 0;
        /// <summary>
        /// The pupil's own classes; every mapped row is compared against these to detect enrollment
        /// and same-day time clashes.
        /// </summary>
        private static DataSet _pupilClasses;
        /// <summary>
        /// Null until GetExtrasFromPupilClassFilter loads it; DataSet.Clear empties its tables but
        /// keeps the object, so later mappings get an empty extras list, not null.
        /// </summary>
        private static DataSet _pupilExtraClasses;
        /// <summary>
        /// Scheme-item links per class, used only to derive the Description text.
        /// </summary>
        private static List<RelPupilClass> _relPupilClasses;
        /// <summary>
        /// Extra-class records whose Reason names the Description when no scheme link exists; set
        /// to null by the non-extra methods.
        /// </summary>
        private static List<PupilExtraClass> _extraClassesFromPupil;

        /// <summary>
        /// Returns the pupil's classes from MinDate on followed by the classes available to them,
        /// filtered by the selected activity, level, room, teacher and view mode.
        /// </summary>
        public static List<PupilClassEx> GetFromPupilClassFilter(PupilClassFilter filter)
        {
            _pupilClasses = PupilClass.GetPupilClassByPupil(filter.PupilId, filter.MinDate,
                PupilClass.FilterClasses.ClassesAcceptExtra);
            _relPupilClasses = RelPupilClass.SelectByPupil(filter.PupilId);
            _extraClassesFromPupil = null;

            // SelectedSchemeItemId is passed only as a flag: any value above 0 gives true, so its
            // actual id is not used here.
            var availableClasses = PupilClass.GetAvailableForPupilDataSet(filter.SelectedSchemeItemId > 0, filter.PupilId,
                filter.SelectedActivityId,
                filter.SelectedLevelId,
                filter.SelectedRoomId,
                filter.SelectedTeacherId, filter.MinDate, PupilClass.FilterClasses.ClassesAcceptExtra,
                filter.SelectedViewMode);

            var pupilClassExRows =
                _pupilClasses.Tables[0].Rows.Cast<DataRow>().Select(CreatePupilClassEx);

            var pupilClassEx = pupilClassExRows.ToList();
            var availableClasses2 =
                availableClasses.Tables[0].Rows.Cast<DataRow>().Select(CreatePupilClassEx)
                    .ToList();
            // Available classes are appended after the pupil's own, so the pupil's classes come
            // first in the returned list.
            availableClasses2.ForEach(pupilClassEx.Add);


            // Cleared only after all rows are mapped, so extras left by an earlier extras call can
            // still mark rows as ExtraClass in this call.
            if (_pupilExtraClasses != null)
                _pupilExtraClasses.Clear();
            return pupilClassEx;
        }

        /// <summary>
        /// Same merge as GetFromPupilClassFilter, but limited to one class schedule instead of a
        /// date window, and with no view mode.
        /// </summary>
        public static List<PupilClassEx> GetSchedulePupilClassByPupil(PupilClassFilter filter, long classesScheduleId)
        {
            _pupilClasses = PupilClass.GetSchedulePupilClassByPupil(filter.PupilId, classesScheduleId);
            _relPupilClasses = RelPupilClass.SelectByPupilAndScheduleClasses(filter.PupilId, classesScheduleId);
            _extraClassesFromPupil = null;

            var availableClasses = PupilClass.GetAvailableClassesScheduleForPupilDataSet(filter.SelectedSchemeItemId > 0,
                filter.PupilId,
                filter.SelectedActivityId,
                filter.SelectedLevelId,
                filter.SelectedRoomId,
                filter.SelectedTeacherId, classesScheduleId);

            var pupilClassExRows = _pupilClasses.Tables[0].Rows.Cast<DataRow>().Select(CreatePupilClassEx);

            var pupilClassEx = pupilClassExRows.ToList();
            var availableClasses2 =
                availableClasses.Tables[0].Rows.Cast<DataRow>().Select(CreatePupilClassEx)
                    .ToList();
            availableClasses2.ForEach(pupilClassEx.Add);

            if (_pupilExtraClasses != null)
                _pupilExtraClasses.Clear();
            return pupilClassEx;
        }

        /// <summary>
        /// Returns the pupil's classes, then their extra classes between MinDate and MaxDate, then
        /// available classes that are not extras.
        /// </summary>
        public static List<PupilClassEx> GetExtrasFromPupilClassFilter(PupilClassFilter filter)
        {
            // With PupilId 0 nothing is reloaded, and the static fields keep whatever the previous
            // call left.
            if (filter.PupilId != 0)
            {
                _pupilClasses = PupilClass.GetPupilClassByPupil(filter.PupilId, filter.MinDate,
                    PupilClass.FilterClasses.ClassesAcceptExtra);
                _relPupilClasses = RelPupilClass.SelectByPupil(filter.PupilId);
                _pupilExtraClasses = PupilClass.GetExtraClassesByPupil(filter.PupilId, filter.MinDate, filter.MaxDate);
                _extraClassesFromPupil = PupilExtraClass.SelectByPupil(filter.PupilId);
            }

            var availableClasses = PupilClass.GetAvailableForPupilExcludingExtrasDataSet(filter.MinDate, filter.MaxDate,
                filter.SelectedSchemeItemId > 0, filter.PupilId,
                filter.SelectedActivityId,
                filter.SelectedLevelId,
                filter.SelectedRoomId,
                filter.SelectedTeacherId, PupilClass.FilterClasses.ClassesAcceptExtra);

            var pupilClassExRows =
                _pupilClasses.Tables[0].Rows.Cast<DataRow>().Select(CreatePupilClassEx);

            var pupilClassEx = pupilClassExRows.ToList();

            if (_pupilExtraClasses != null)
            {
                pupilClassEx.AddRange(
                    _pupilExtraClasses.Tables[0].Rows.Cast<DataRow>()
                        .Select(CreatePupilClassEx));
                // Cleared before the available rows are mapped, so only the extra rows themselves
                // are matched as ExtraClass.
                _pupilExtraClasses.Clear();
            }

            var availableClasses2 =
                availableClasses.Tables[0].Rows.Cast<DataRow>().Select(CreatePupilClassEx)
                    .ToList();
            availableClasses2.ForEach(pupilClassEx.Add);

            return pupilClassEx;
        }

        /// <summary>
        /// Maps one class row to a PupilClassEx, nulls in numeric columns giving 0 and in text
        /// columns an empty string, and derives Status and Description from the static fields. The
        /// enrolled list is rebuilt for every row.
        /// </summary>
        private static PupilClassEx CreatePupilClassEx(DataRow pupilClass)
        {
            var status = PupilClassStatus.Unavailable;
            var pupilClassesEnrolled = _pupilClasses.Tables[0].Rows.Cast<DataRow>().ToList();
            long? pupilClassSchemaId = null;
            var description = string.Empty;
            List<DataRow> extraCLassesEnrolled = null;

            if (_pupilExtraClasses != null)
                extraCLassesEnrolled = _pupilExtraClasses.Tables[0].Rows.Cast<DataRow>().ToList();

            var dayOfWeek = Convert.ToInt32(pupilClass["DAY_OF_WEEK"]);
            var replacementVacancies = pupilClass["REPLACEMENT_VACANCIES"] == DBNull.Value
                ? 0
                : Convert.ToInt32(pupilClass["REPLACEMENT_VACANCIES"]);
            var occupiedReplacementVacancies = pupilClass["OCCUPIED_REPLACEMENT_VACANCIES"] == DBNull.Value
                ? 0
                : Convert.ToInt32(pupilClass["OCCUPIED_REPLACEMENT_VACANCIES"]);
            var activityName = pupilClass["ACTIVITY_NAME"] == DBNull.Value
                ? string.Empty
                : pupilClass["ACTIVITY_NAME"].ToString();
            var roomName = pupilClass["ROOM_NAME"].ToString();
            var teacherName = pupilClass["TEACHER_NAME"].ToString();
            var levelName = pupilClass["LEVEL_NAME"].ToString();
            var finalTimeTable = DataConvert.ToDateTime(pupilClass["FINAL_TIMETABLE"]);
            var initialTimetable = DataConvert.ToDateTime(pupilClass["INITIAL_TIMETABLE"]);
            var code = pupilClass["CODE"] == DBNull.Value
                ? string.Empty
                : pupilClass["CODE"].ToString();
            var commission = pupilClass["COMMISSION"] == DBNull.Value
                ? 0
                : Convert.ToDecimal(pupilClass["COMMISSION"]);
            var occupancy = pupilClass["OCCUPANCY"] == DBNull.Value
                ? 0
                : Convert.ToInt32(pupilClass["OCCUPANCY"]);
            var vacancies = pupilClass["VACANCIES"] == DBNull.Value
                ? 0
                : Convert.ToInt32(pupilClass["VACANCIES"]);
            var extraClassStatus = pupilClass["EXTRA_CLASS_STATUS"] == DBNull.Value
                ? 0
                : Convert.ToInt32(pupilClass["EXTRA_CLASS_STATUS"]);
            var isExtraClass = pupilClass["EXTRA_CLASS"] != DBNull.Value && Convert.ToBoolean(pupilClass["EXTRA_CLASS"]);

            // Status precedence: an id among the extras gives ExtraClass, else an id among the
            // pupil's classes gives Enrolled, else Available if no pupil class on the same day
            // overlaps and seats remain, else Unavailable. The last overlap test covers any
            // intersection: 10:00–11:00 against 10:30–11:30 clashes (10:00 < 11:30 and 11:00 >
            // 10:30), while 11:00–12:00 against 10:00–11:00 does not. Seats: vacancies 20,
            // occupancy 18 and 2 occupied replacements gives 20 < 20, false, so Unavailable.
            if (extraCLassesEnrolled != null && extraCLassesEnrolled.Any(x=> Convert.ToInt64(x["ID"]) == Convert.ToInt64(pupilClass["ID"])))
                status = PupilClassStatus.ExtraClass;
            else if (pupilClassesEnrolled.Any(x => Convert.ToInt64(x["ID"]) == Convert.ToInt64(pupilClass["ID"])))
                status = PupilClassStatus.Enrolled;
            else if (
                !pupilClassesEnrolled.Exists(
                    x =>
                        Convert.ToInt32(x["DAY_OF_WEEK"]) == dayOfWeek &&
                        ((initialTimetable >= Convert.ToDateTime(x["INITIAL_TIMETABLE"]) &&
                          finalTimeTable <= Convert.ToDateTime(x["FINAL_TIMETABLE"]))
                         ||
                         (finalTimeTable > Convert.ToDateTime(x["INITIAL_TIMETABLE"]) &&
                          finalTimeTable < Convert.ToDateTime(x["FINAL_TIMETABLE"]))
                         ||
                         (initialTimetable < Convert.ToDateTime(x["FINAL_TIMETABLE"]) &&
                          finalTimeTable > Convert.ToDateTime(x["INITIAL_TIMETABLE"])))) &&
                (occupancy + occupiedReplacementVacancies) < vacancies)
                status = PupilClassStatus.Available;

            // A null type of class falls back to 0 before the enum cast.
            var typeOfClass = DataConvert.ToInt32(pupilClass["TYPE_OF_CLASS"], 0);

            // Finds the scheme item linked to this class id; when found it overrides the
            // extra-class reason in Description.
            if (_relPupilClasses != null && _relPupilClasses.Count > 0)
            {
                var schemeItemData = _relPupilClasses.Find(x => x.PupilClassId == Convert.ToInt64(pupilClass["ID"]));
                if (schemeItemData != null)
                    pupilClassSchemaId = schemeItemData.SchemeItemId;
            }

            // The extra-class reason is used only when no scheme link is found.
            if (_extraClassesFromPupil != null && _extraClassesFromPupil.Count > 0)
            {
                var extraClass = _extraClassesFromPupil.Find(x => x.PupilClassId == Convert.ToInt64(pupilClass["ID"]));
                if (extraClass != null)
                    description = ExtraClassesReasonsConst.GetNameByValue(extraClass.Reason);
            }

            // Schedules keep only the 24-hour time of day, dropping the date part.
            return new PupilClassEx
            {
                Id = Convert.ToInt64(pupilClass["ID"]),
                ActivityName = activityName,
                Code = code,
                Commission = commission,
                DayOfWeek = GetDayOfWeek(dayOfWeek),
                FinalSchedule = finalTimeTable.ToString("HH:mm"),
                InitialSchedule = initialTimetable.ToString("HH:mm"),
                LevelName = levelName,
                Occupancy = occupancy,
                OccupiedReplacementVacancies = occupiedReplacementVacancies,
                ReplacementVacancies = replacementVacancies,
                RoomName = roomName,
                Status = status,
                TeacherName = teacherName,
                Vacancies = vacancies,
                ExtraClassStatus = extraClassStatus,
                Description = pupilClassSchemaId == null
                    ? description
                    : (pupilClassSchemaId == -10
                        ? "Reserva"
                        : (pupilClassSchemaId == 0 ? "Bolsa Integral" : "Pagante")),
                IsExtraClass = isExtraClass,
                TypeOfClass = (EnumTypeOfClass)typeOfClass
            };
        }

        /// <summary>
        /// Maps 0 to Sunday through 5 to Friday; 6 and any other value, including negatives, give
        /// Saturday.
        /// </summary>
        private static DaysOfWeek GetDayOfWeek(int day)
        {
            switch (day)
            {
                case 0:
                    return DaysOfWeek.Sunday;
                case 1:
                    return DaysOfWeek.Monday;
                case 2:
                    return DaysOfWeek.Tuesday;
                case 3:
                    return DaysOfWeek.Wednesday;
                case 4:
                    return DaysOfWeek.Thursday;
                case 5:
                    return DaysOfWeek.Friday;
                default:
                    return DaysOfWeek.Saturday;
            }
        }

        /// <summary>
        /// Query criteria; MaxDate is read only by the extras method and SelectedViewMode only by
        /// GetFromPupilClassFilter.
        /// </summary>
        public class PupilClassFilter
        {
            public long PupilId { get; set; }
            public long SelectedSchemeItemId { get; set; }
            public long SelectedActivityId { get; set; }
            public long SelectedLevelId { get; set; }
            public long SelectedRoomId { get; set; }
            public long SelectedTeacherId { get; set; }
            public DateTime MinDate { get; set; }
            public DateTime MaxDate { get; set; }
            public long? SelectedViewMode { get; set; }
        }
    }
}
