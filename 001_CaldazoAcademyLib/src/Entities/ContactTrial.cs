/*
 * Maps CONTACT_TRIAL rows: a trial for a person contact and an activity on a given date. The
 * activity and date are required, while the employee and status are nullable.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("CONTACT_TRIAL")]
    public class ContactTrial
    {
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PERSON_CONTACT_ID")]
        public long PersonContactId { get; set; }

        [Column("TRIAL_DATE")]
        public DateTime TrialDate { get; set; }

        [Column("ACTIVITY_ID")]
        public long ActivityId { get; set; }

        [Column("EMPLOYEE_ID")]
        public long? EmployeeId { get; set; }

        /// <summary>
        /// Null means no status has been set for the trial.
        /// </summary>
        [Column("STATUS")]
        public short? Status { get; set; }
    }
}
