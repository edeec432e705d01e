/*
 * Entity mapped to REL_TICKET_SALE_DEAL: links a ticket sale to a deal by their ids, with a
 * free-text description.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela REL_TICKET_SALE_DEAL.
    /// </summary>
    [Table("REL_TICKET_SALE_DEAL")]
    public class RelTicketSaleDeal
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("TICKET_SALE_ID")]
        public long TicketSaleId
        { get; set; }

        /// <summary>
        /// TicketSale also carries an optional DealId of its own, while this row stores the sale
        /// and deal pair separately.
        /// </summary>
        [Column("DEAL_ID")]
        public long DealId
        { get; set; }

        [Column("DESCRIPTION")]
        public string Description
        { get; set; }

        #endregion
    }
}
