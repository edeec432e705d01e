/*
 * Maps REL_DEAL_TEF_TRANSACTION rows, each linking one deal id to one TEF transaction id under its
 * own key. Both links are required.
 */
namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("REL_DEAL_TEF_TRANSACTION")]
    public class RelDealTefTransaction
    {   //REL_DEAL_TEF_TRANSACTION
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("DEAL_ID")]
        public long DealId { get; set; }
        [Column("TEF_TRANSACTION_ID")]
        public long TefTransactionId { get; set; }
    }
}
