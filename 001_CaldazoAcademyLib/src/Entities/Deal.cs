/*
 * Maps one row of the DEAL table onto an object through data annotation attributes: Table names
 * the table, Column binds each property to its column by name, and Key marks Id as the primary
 * key. Nearly every column is nullable, so callers must handle missing values.
 */
#region Using

using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("DEAL")]
    public class Deal
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("PERSON_ID")]
        public long? PersonId { get; set; }

        [Column("PAYMENT_METHOD_ID")]
        public long? PaymentMethodId { get; set; }

        [Column("ACTIVE_CASHIER_PAID_ID")]
        public long? ActiveCashierPaidId { get; set; }

        [Column("ACTIVE_CASHIER_DEAL_ID")]
        public long? ActiveCashierDealId { get; set; }

        [Column("PAY_DATE")]
        public DateTime? PayDate { get; set; }

        [Column("CREATE_DATE")]
        public DateTime? CreateDate { get; set; }

        [Column("PAID")]
        public int? Paid { get; set; }

        [Column("AMOUNT")]
        public decimal? Amount { get; set; }

        [Column("OPERATION_TYPE")]
        public int? OperationType { get; set; }

        [Column("FIRST_PARCEL_ID")]
        public long? FirstParcelId { get; set; }

        [Column("REL_PUPIL_SCHEME_ID")]
        public long? RelPupilSchemeId { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }

        /// <summary>
        /// DealDate is the only non-nullable date here, so a row with a NULL DEAL_DATE cannot be
        /// loaded into this type.
        /// </summary>
        [Column("DEAL_DATE")]
        public DateTime DealDate { get; set; }

        #endregion
    }
}
