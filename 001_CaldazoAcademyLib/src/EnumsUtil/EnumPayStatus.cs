using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos de Pagamento.
    /// </summary>
    public enum EnumPayStatus
    {
        /// <summary>
        /// Cancelled is minus one, below not paid at zero. Paid is one; post-dated is two.
        /// </summary>
        [Description("Cancelada")]
        Canceled = -1,
        [Description("Não pago")]
        NotPaid = 0,
        [Description("Pago")]
        Paid = 1,
        [Description("Pagamento pré-datado")]
        PaidSchedule = 2
    }
}
