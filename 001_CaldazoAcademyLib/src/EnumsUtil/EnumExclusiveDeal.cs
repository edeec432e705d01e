/*
 * Says whether a deal belongs to one installment or is spread over all of them. NotApplicable is
 * -1, so the default is Prorated.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumExclusiveDeal
    {
        [Description("Não aplicável")]
        NotApplicable = -1,
        [Description("Pertencente à todas as parcelas")]
        Prorated = 0,
        [Description("Exclusivo da Parcela")]
        Exclusive = 1
    }
}
