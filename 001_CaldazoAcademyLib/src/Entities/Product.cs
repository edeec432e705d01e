/*
 * Maps a PRODUCT row: a description, an optional activity link, an integer type code and an
 * optional quantity. RelIncomeProduct rows refer to it by ProductId.
 */
#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("PRODUCT")]
    public class Product
    {
        #region Proprieities

        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }

        [Column("ACTIVITY_ID")]
        public long? ActivityId { get; set; }

        [Column("PRODUCT_TYPE")]
        public int ProductType { get; set; }
        /// <summary>
        /// Quantity is a decimal, so fractional amounts can be stored.
        /// </summary>
        [Column("QUANTITY")]
        public decimal? Quantity { get; set; }
        #endregion
    }
}
