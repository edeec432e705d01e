/*
 * Outcome recorded for a table change. Error is zero, so it is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumLogTableChangeOperation
    {
        [Description("Erro")]
        Error = 0,
        [Description("Sucesso")]
        Success = 1
    }
}
