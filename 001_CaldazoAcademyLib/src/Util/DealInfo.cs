using System;
using System.Collections.Generic;
using System.Linq;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// One parcel of a sale or plan payment while it is being built (PaymentUtil.MakeParcels,
    /// the payment screens): due date, value, payment method, pay status (Constants.PayStatus),
    /// note, the products it pays (RelProductDealInfo) and, once saved, its DEAL and INCOME ids.
    /// </summary>
    public class DealInfo
    {
        public DealInfo()
        {
            RelProductDealInfo = new List<RelProductDealInfo>();
            Obs = string.Empty;
        }

        public DateTime DealDate { get; set; }

        public decimal Value { get; set; }

        public long PaymentMethodId { get; set; }

        public int PayParcelStatus { get; set; }

        public string Obs { get; set; }

        /// <summary>A parcel not numbered on the receipt (the part paid from the money account).</summary>
        public bool HideNumber { get; set; }

        /// <summary>Changed by the user on the parcel screen.</summary>
        public bool Edited { get; set; }

        public long DealId { get; set; }

        public long IncomeId { get; set; }

        public List<RelProductDealInfo> RelProductDealInfo { get; set; }

        /// <summary>The descriptions of the products the parcel pays, e.g. "Musculação, Natação".</summary>
        public string GetProductsDescription()
        {
            return string.Join(", ", RelProductDealInfo.Select(item => item.Description)
                                                       .Where(description => !string.IsNullOrEmpty(description))
                                                       .Distinct());
        }
    }

    /// <summary>
    /// The part of a parcel that pays one product: value in the parcel, unit value, discount (%)
    /// and the quantity those give.
    /// </summary>
    public class RelProductDealInfo
    {
        public long ProductId { get; set; }

        public string Description { get; set; }

        public decimal ProductValue { get; set; }

        public decimal Discount { get; set; }

        public decimal Quantity { get; set; }

        public decimal FinalValue { get; set; }

        public RelProductDealInfo Clone()
        {
            return (RelProductDealInfo)MemberwiseClone();
        }
    }
}
