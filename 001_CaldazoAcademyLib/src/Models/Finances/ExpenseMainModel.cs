/*
 * Holds a single expense line and defines value equality for it, with a description, amount, date,
 * payment method, pay status and chart-of-accounts id. Equals(object) requires the exact runtime
 * type, and then the typed Equals compares the six own properties and the ModelBase part.
 * GetHashCode combines the same six, so equal expenses hash alike.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.Finances
{
    [Serializable]
    public class ExpenseMainModel : ModelBase
    {
        #region Equals

        protected bool Equals(ExpenseMainModel other)
        {
            // Amount uses decimal equality, which compares numeric value, so 10.0m and 10.00m
            // match; string.Equals treats two null Descriptions as equal.
            return PaymentMethodId == other.PaymentMethodId && ChartOfAccountsId == other.ChartOfAccountsId && Amount == other.Amount && string.Equals(Description, other.Description) && DealDate.Equals(other.DealDate) && PayStatus.Equals(other.PayStatus) && base.Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Description != null ? Description.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ Amount.GetHashCode();
                // An empty PaymentMethodId or ChartOfAccountsId contributes 0, the same value a
                // null nullable gives from GetHashCode.
                hashCode = (hashCode * 397) ^ (PaymentMethodId.HasValue ? PaymentMethodId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ChartOfAccountsId.HasValue ? ChartOfAccountsId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ DealDate.GetHashCode();
                hashCode = (hashCode * 397) ^ PayStatus.GetHashCode();
                return hashCode;
            }
        }

        #endregion

        #region Properties

        public string Description { get; set; }

        public decimal Amount { get; set; }

        public DateTime DealDate { get; set; }

        public long? PaymentMethodId { get; set; }

        public long PayStatus { get; set; }

        public long? ChartOfAccountsId { get; set; }


        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ExpenseMainModel)obj);
        }

        #endregion

    }
}
