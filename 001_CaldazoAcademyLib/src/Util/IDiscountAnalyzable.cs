using System.Collections.Generic;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// What a discount rule looks at in a sale or plan (DiscountUtil): period in months, payment
    /// method, family members, products, accord, advance-payment days, plan age, gender and number
    /// of parcels. Null day counts mean the data is not known.
    /// </summary>
    public interface IDiscountAnalyzable
    {
        decimal Period { get; }
        long PaymentMethodId { get; }
        int FamilyMember { get; }
        List<long> Products { get; }
        long AccordId { get; }
        int? AdvancePaymentDays { get; }
        int? SchemeAgeDays { get; }
        string Gender { get; }
        int Parcels { get; }
    }
}
