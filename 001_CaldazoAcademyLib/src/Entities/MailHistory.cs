/*
 * Maps MAIL_HISTORY rows: a required pupil id, a nullable history date and an integer
 * MailHistoryType whose value this class does not check.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

        [Table("MAIL_HISTORY")]
    public class MailHistory
    {   // MAIL_HISTORY
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("PUPIL_ID")]
        public long PupilId { get; set; }
        [Column("HISTORY_DATE")]
        public DateTime? HistoryDate { get; set; }
        [Column("MAIL_HISTORY_TYPE")]
        public int MailHistoryType { get; set; }
    }
}
