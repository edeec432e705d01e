/*
 * Maps an INCOME row linked to one Deal by DealId; RelIncomeProduct rows point back to it by
 * IncomeId. NeedTicketSale is nullable, so it has three states.
 */
#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("INCOME")]
    public class Income
    {
        #region Properties
        [Column("ID"), Key()]
        public long Id { get; set; }

        [Column("DEAL_ID")]
        public long DealId { get; set; }

        [Column("NEED_TICKET_SALE")]
        public bool? NeedTicketSale { get; set; }
        #endregion
    }
}
