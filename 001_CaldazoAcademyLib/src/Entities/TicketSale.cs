/*
 * Entity mapped to TICKET_SALE: a sale with number, serial, type code, date and amount. It is tied
 * to a person and to a ticket sale group, and optionally to a deal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela TICKET_SALE.
    /// </summary>
    [Table("TICKET_SALE")]
    public class TicketSale
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id
        { get; set; }

        /// <summary>
        /// Nullable, so a sale row can exist without a number.
        /// </summary>
        [Column("NUMBER")]
        public long? Number
        { get; set; }

        [Column("PERSON_ID")]
        public long PersonId
        { get; set; }

        /// <summary>
        /// Optional deal; REL_TICKET_SALE_DEAL rows can also pair sales with deals.
        /// </summary>
        [Column("DEAL_ID")]
        public long? DealId
        { get; set; }

        [Column("SERIAL")]
        public string Serial
        { get; set; }

        [Column("TICKET_SALE_TYPE")]
        public int TicketSaleType
        { get; set; }

        [Column("TICKET_SALE_DATE")]
        public DateTime TicketSaleDate
        { get; set; }

        [Column("AMOUNT")]
        public decimal Amount
        { get; set; }

        /// <summary>
        /// A required group id, unlike DealId.
        /// </summary>
        [Column("TICKET_SALE_GROUP_ID")]
        public long TicketSaleGroupId
        { get; set; }

        #endregion
    }
}
