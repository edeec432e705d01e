/*
 * Entity mapped to PUPIL_CLASS: a class slot tying together a room, a level and a teacher. It also
 * holds an optional activity, status, class type, weekday, start and end times, and a text code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela PUPIL_CLASS.
    /// </summary>
    [Table("PUPIL_CLASS")]
    public class PupilClass
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id
        { get; set; }

        [Column("ROOM_ID")]
        public long RoomId
        { get; set; }

        [Column("LEVEL_ID")]
        public long LevelId
        { get; set; }

        [Column("TEACHER_ID")]
        public long TeacherId
        { get; set; }

        /// <summary>
        /// Nullable, unlike the room, level and teacher ids, so a class may exist without an
        /// activity.
        /// </summary>
        [Column("ACTIVITY_ID")]
        public long? ActivityId
        { get; set; }

        [Column("STATUS")]
        public int? Status
        { get; set; }

        [Column("TYPE_OF_CLASS")]
        public int? TypeOfClass
        { get; set; }

        /// <summary>
        /// Stored as a plain nullable int, not as the System.DayOfWeek enum type.
        /// </summary>
        [Column("DAY_OF_WEEK")]
        public int? DayOfWeek
        { get; set; }

        /// <summary>
        /// Start and end times are separate nullable DateTime values; this class sets no link
        /// between them.
        /// </summary>
        [Column("INITIAL_TIMETABLE")]
        public DateTime? InitialTimetable
        { get; set; }

        [Column("FINAL_TIMETABLE")]
        public DateTime? FinalTimetable
        { get; set; }

        [Column("CODE")]
        public string Code
        { get; set; }

        #endregion
    }
}
