/*
 * Maps ENROLLED_HISTORY rows, each an event that can link a pupil, a teacher employee, an activity
 * and a pupil class at an event date. Every link and the date are nullable, and apart from the key
 * only the integer status is required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [Table("ENROLLED_HISTORY")]
    public class EnrolledHistory
    {   //ENROLLED_HISTORY
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PUPIL_ID")]
        public long? PupilId { get; set; }

        [Column("TEACHER_EMPLOYEE_ID")]
        public long? TeacherEmployeeId { get; set; }

        [Column("ACTIVITY_ID")]
        public long? ActivityId { get; set; }

        [Column("PUPIL_CLASS_ID")]
        public long? PupilClassId { get; set; }

        [Column("EVENT_DATE")]
        public DateTime? EventDate { get; set; }

        [Column("STATUS")]
        public int Status { get; set; }
    }
}
