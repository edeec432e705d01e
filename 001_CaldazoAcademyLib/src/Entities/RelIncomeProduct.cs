/*
 * Maps a REL_INCOME_PRODUCT row, the link between one Income and one Product, with the amount,
 * quantity, description and an optional interval and period for that line. All value columns are
 * nullable.
 */
#region Using

using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("REL_INCOME_PRODUCT")]
    public class RelIncomeProduct
    {
        [Column("ID"), Key()]
        public long Id { get; set; }

        [Column("INCOME_ID")]
        public long IncomeId { get; set; }

        [Column("PRODUCT_ID")]
        public long ProductId { get; set; }

        [Column("AMOUNT")]
        public decimal? Amount { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }

        [Column("PAYMENT_RASON")]
        public short? PaymentRason { get; set; }

        [Column("INTERVAL_START")]
        public DateTime? IntervalStart { get; set; }

        [Column("INTERVAL_END")]
        public DateTime? IntervalEnd { get; set; }

        [Column("PERIOD")]
        public decimal? Period { get; set; }

        /// <summary>
        /// The property PeridoStartDate is bound to PERIOD_START_DATE by its Column attribute, so
        /// renaming the property leaves the column unchanged.
        /// </summary>
        [Column("PERIOD_START_DATE")]
        public DateTime? PeridoStartDate { get; set; }
        [Column("QUANTITY")]
        public decimal? Quantity { get; set; }
    }
}
