/*
 * Maps a PHYSICAL_ASSESSMENT row for one pupil, recorded by one employee, with its date, the next
 * date, a version and a type code. Every column except PHYSICAL_ASSESSMENT_DATA maps to a
 * non-nullable type, so a NULL in any of them cannot be loaded.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Caldazo.Academy.Lib.Entities
{
    [Table("PHYSICAL_ASSESSMENT")]
    public class PhysicalAssessment
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("PHYSICAL_ASSESSMENT_VERSION")]
        public long PhysicalAssessmentVersion { get; set; }

        [Column("PUPIL_ID")]
        public long PupilId { get; set; }

        [Column("PHYSICAL_ASSESSMENT_DATE")]
        public DateTime PhysicalAssessmentDate { get; set; }

        [Column("NEXT_DATE")]
        public DateTime NextDate { get; set; }

        [Column("EMPLOYEE_ID")]
        public long EmployeeId { get; set; }

        [Column("PHYSICAL_ASSESSMENT_TYPE")]
        public short PhysicalAssessmentType { get; set; }

        /// <summary>
        /// The assessment content is held as raw bytes; this class does not interpret them.
        /// </summary>
        [Column("PHYSICAL_ASSESSMENT_DATA")]
        public byte[] PhysicalAssessmentData { get; set; }
    }
}
