/*
 * Maps PUPIL_STATUS_HISTORY rows, each recording a pupil's status and sub-status next to the
 * previous pair. All four values and the date are nullable, so a row may lack the previous pair.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("PUPIL_STATUS_HISTORY")]
    public class PupilStatusHistory
    {   // PUPIL_STATUS_HISTORY    
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("PUPIL_ID")]
        public long PupilId { get; set; }
        [Column("STATUS_DATE")]
        public DateTime? StatusDate { get; set; }
        [Column("STATUS")]
        public int? Status { get; set; }
        [Column("SUB_STATUS")]
        public int? SubStatus { get; set; }
        [Column("PREVIOUS_STATUS")]
        public int? PreviousStatus { get; set; }
        [Column("PREVIOUS_SUB_STATUS")]
        public int? PreviousSubStatus { get; set; }
    }
}
