using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// ACADEMY_INFO.TICKET_SALE_SPECIAL_TAX: the special tax regime written on the service
    /// invoice (RegimeEspecialTributacao); an academy without a value uses 1.
    /// </summary>
    public enum EnumTicketSaleSpecialTax
    {
        [Description("Microempresa Municipal")]
        MicroempresaMunicipal = 1,
        [Description("Estimativa")]
        Estimativa = 2,
        [Description("Sociedade de Profissionais")]
        SociedadeProfissionais = 3,
        [Description("Cooperativa")]
        Cooperativa = 4,
        [Description("Microempresário Individual (MEI)")]
        Mei = 5,
        [Description("Microempresa ou Empresa de Pequeno Porte (ME EPP)")]
        MeEpp = 6
    }
}
