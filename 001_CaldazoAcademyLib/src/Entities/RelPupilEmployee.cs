/*
 * Maps REL_PUPIL_EMPLOYEE rows that pair a pupil id with an employee id. Unlike the deal link
 * table, both ids here are nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [Table("REL_PUPIL_EMPLOYEE")]
    public class RelPupilEmployee
    {
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PUPIL_ID")]
        public long? PupilId { get; set; }

        [Column("EMPLOYEE_ID")]
        public long? EmployeeId { get; set; }
    }
}
