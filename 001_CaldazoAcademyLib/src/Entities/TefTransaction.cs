/*
 * Entity mapped to TEF_TRANSACTION: one transaction record with a decimal amount, an order date
 * and an integer status. It also stores a text transaction id, error text, and raw text and XML
 * payloads.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela TEF_TRANSACTION.
    /// </summary>
    [Table("TEF_TRANSACTION")]
    public class TefTransaction
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id
        { get; set; }

        /// <summary>
        /// TefString and CustomerString are kept as plain text columns.
        /// </summary>
        [Column("TEF_STRING")]
        public string TefString
        { get; set; }

        [Column("CUSTOMER_STRING")]
        public string CustomerString
        { get; set; }

        [Column("STATUS")]
        public int Status
        { get; set; }

        /// <summary>
        /// Tid is held as a string, not a number.
        /// </summary>
        [Column("TID")]
        public string Tid
        { get; set; }

        [Column("AMOUNT")]
        public decimal Amount
        { get; set; }

        [Column("ORDER_DATE")]
        public DateTime OrderDate
        { get; set; }

        /// <summary>
        /// Text column that may be null when no error text was stored.
        /// </summary>
        [Column("ERROR_DESCRIPTION")]
        public string ErrorDescription
        { get; set; }

        /// <summary>
        /// The XML is stored as a string; this class does not parse it.
        /// </summary>
        [Column("TRANSACTION_XML")]
        public string TransactionXML
        { get; set; }

        #endregion
    }
}
