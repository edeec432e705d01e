using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Group of ticket sales; the range runs from StartTicketSaleNumber to EndTicketSaleNumber.
    /// </summary>
    [Table("TICKET_SALE_GROUP")]
    public class TicketSaleGroup
    {
        #region [ Propriedades ]

        /// <summary>
        /// Código de identificação.
        /// </summary>
        [Column("ID"), Key()]
        public long Id { get; set; }

        /// <summary>
        /// Número do grupo.
        /// </summary>
        [Column("NUMBER")]
        public long? Number { get; set; }

        /// <summary>
        /// Data do grupo.
        /// </summary>
        [Column("GROUP_DATE")]
        public DateTime? GroupDate { get; set; }

        /// <summary>
        /// Número de série do grupo.
        /// </summary>
        [Column("GROUP_XML")]
        public string Serial { get; set; }

        /// <summary>
        /// Valor correspondente a soma de todos os tickets do grupo.
        /// </summary>
        [Column("AMOUNT")]
        public decimal Amount { get; set; }

        /// <summary>
        /// O número do primeiro ticket sale no grupo.
        /// </summary>
        [Column("START_TICKET_SALE_NUMBER")]
        public long StartTicketSaleNumber { get; set; }

        /// <summary>
        /// O número do ultimo ticket sale no grupo.
        /// </summary>
        [Column("END_TICKET_SALE_NUMBER")]
        public long EndTicketSaleNumber { get; set; }

        /// <summary>
        /// Tipo do arquivo.
        /// </summary>
        [Column("FILE_TYPE")]
        public long FileType { get; set; }


        #endregion [ Propriedades ]
    }
}
