using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos do Status de Compra.
    /// </summary>
    public enum EnumOrePurchaseStatus
    {
        /// <summary>
        /// Members are declared out of numeric order; the numbers, not the order, carry the
        /// meaning. None is 99 and shares the under-negotiation label.
        /// </summary>
        [Description("Cancelada")]
        Canceled = 3,
        [Description("Aguardando Pagamento")]
        NotPaid = 0,
        [Description("Pago")]
        Paid = 2,
        [Description("Desistente")]
        Waiver = 4,
        [Description("Em negociação")]
        UnderNegotiation = 5,
        [Description("Em negociação")]
        None = 99
    }
}
