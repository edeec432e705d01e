/*
 * Holds one class's display data: teacher, activity, room and level names, schedule, vacancy and
 * occupancy counts, commission, status and type. It has no database code, so every value is set by
 * whoever builds it.
 */
using System;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Controls.Helpers;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Marked for designer tools, though it declares no DataObjectMethod methods of its own.
    /// </summary>
    [DataObject]
    public class PupilClassEx
    {
        public long Id { get; set; }
        public string TeacherName { get; set; }
        public string ActivityName { get; set; }
        public string RoomName { get; set; }
        public string LevelName { get; set; }
        public string Code { get; set; }
        public int Vacancies { get; set; }
        public int Occupancy { get; set; }
        /// <summary>
        /// The start and end schedules are plain text, not times, so ordering or arithmetic on them
        /// needs parsing first.
        /// </summary>
        public string InitialSchedule { get; set; }
        public string FinalSchedule { get; set; }
        public Constants.DaysOfWeek DayOfWeek { get; set; }
        public decimal Commission { get; set; }
        public int ReplacementVacancies { get; set; }
        public int ExtraClassStatus { get; set; }
        public int OccupiedReplacementVacancies { get; set; }
        public PupilClassStatus Status { get; set; }
        /// <summary>
        /// Null here means no linked scheme item.
        /// </summary>
        public long? SchemeItemId { get; set; }
        public string Description { get; set; }
        public bool IsExtraClass { get; set; }
        /// <summary>
        /// Null means the class type was not set.
        /// </summary>
        public EnumTypeOfClass? TypeOfClass { get; set; }
    }
}
