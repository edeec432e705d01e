/*
 * Maps one row of the SCHEME_STATUS table to an entity that ties an employee id and a scheme id to
 * a titled, described status, its date and an optional pupil status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities {
    [Table("SCHEME_STATUS")]
    public class SchemeStatus {
        [Column("ID")]
        [Key]
        public long Id { get; set; }

        [Column("EMPLOYEE_ID")]
        public long EmployeeId { get; set; }

        [Column("SCHEME_ID")]
        public long SchemeId { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }

        [Column("TITLE")]
        public string Title { get; set; }

        [Column("STATUS_DATE")]
        public DateTime StatusDate { get; set; }
        /// <summary>
        /// Nullable, so a row with no PUPIL_STATUS value still loads, with null here.
        /// </summary>
        [Column("PUPIL_STATUS")]
        public int? PupilStatus { get; set; }
    } // SchemeStatus
} // namespace
