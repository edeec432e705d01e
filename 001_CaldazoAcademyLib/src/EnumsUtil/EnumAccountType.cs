using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Which money accounts the money account report lists.
    /// </summary>
    public enum EnumAccountType
    {
        [Description("Os que devem (saldo menor que zero)")]
        OsMenorQueZero = 0,
        [Description("Os que têm crédito")]
        OsQueTemMoney = 1,
        [Description("Todos os que usam a conta")]
        OsQueNaoUsam = 2
    }
}
