/*
 * Entity mapped to SCHEME: a plan's pricing, with gross value, discount, cost and month period,
 * all as decimals, and an optional accord id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela SCHEME.
    /// </summary>
    [Table("SCHEME")]
    public class Scheme
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("BRUTE_VALUE")]
        public decimal BruteValue
        { get; set; }

        /// <summary>
        /// Null when the scheme has no accord.
        /// </summary>
        [Column("ACCORD_ID")]
        public long? AccordId
        { get; set; }

        [Column("DISCOUNT")]
        public decimal Discount
        { get; set; }

        [Column("COST")]
        public decimal Cost
        { get; set; }

        /// <summary>
        /// Decimal rather than an integer count, so fractional periods fit.
        /// </summary>
        [Column("MONTH_PERIOD")]
        public decimal MonthPeriod
        { get; set; }

        #endregion
    }
}
