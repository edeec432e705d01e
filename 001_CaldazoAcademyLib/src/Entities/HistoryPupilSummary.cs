/*
 * Maps a HISTORY_PUPIL_SUMMARY row, which holds a quantity for one pair of status and payment
 * situation codes, both stored as shorts, and refers to a HistoryPupil row through HistoryPupilId.
 */
#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("HISTORY_PUPIL_SUMMARY")]
    public class HistoryPupilSummary
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("STATUS")]
        public short Status { get; set; }

        [Column("PAYMENT_SITUATION")]
        public short PaymentSituation { get; set; }

        [Column("HISTORY_PUPIL_ID")]
        public long HistoryPupilId { get; set; }

        [Column("QUANTITY")]
        public int Quantity { get; set; }
        #endregion
    }
}
