/*
 * Maps a PUPIL row, which links to a Person by PersonId and to a teacher Employee by
 * TeacherEmployeeId; every reference and measurement column is nullable, while Status is required.
 */
#region Using

using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("PUPIL")]
    public class Pupil
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("ACCORD_ID")]
        public long? AccordId { get; set; }

        [Column("PERSON_ID")]
        public long? PersonId { get; set; }

        [Column("REGISTRATION_DATE")]
        public DateTime? RegistrationDate { get; set; }

        [Column("DATE_INITIAL")]
        public DateTime? DateInitial { get; set; }

        /// <summary>
        /// The property name TeacherEmployeeId differs from its column TEACHER_EMP_ID.
        /// </summary>
        [Column("TEACHER_EMP_ID")]
        public long? TeacherEmployeeId { get; set; }

        [Column("OCCUPATION_ID")]
        public long? OccupationId { get; set; }

        [Column("INDICATION_ID")]
        public long? IndicationId { get; set; }

        /// <summary>
        /// Weight, Height and Fat are nullable decimals, so a pupil with no measurements loads with
        /// nulls rather than zeros.
        /// </summary>
        [Column("WEIGHT")]
        public decimal? Weight { get; set; }

        [Column("HEIGHT")]
        public decimal? Height { get; set; }

        [Column("FAT")]
        public decimal? Fat { get; set; }

        [Column("STATUS")]
        public int Status { get; set; }

        [Column("SUB_STATUS")]
        public int? SubStatus { get; set; }
        #endregion



    }
}
