using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// PERSON_CREDIT_CARD.CREDIT_CARD_BRAND; the description is the brand name the TEF service
    /// sends.
    /// </summary>
    public enum EnumCreditCardBrand
    {
        [Description("Visa")]
        Visa = 0,
        [Description("Master")]
        Master = 1,
        [Description("Amex")]
        Amex = 2,
        [Description("Elo")]
        Elo = 3,
        [Description("Diners")]
        Diners = 4,
        [Description("Discover")]
        Discover = 5,
        [Description("JCB")]
        Jcb = 6,
        [Description("Aura")]
        Aura = 7,
        [Description("Hipercard")]
        Hipercard = 8
    }
}
