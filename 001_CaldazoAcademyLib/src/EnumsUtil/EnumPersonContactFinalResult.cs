/*
 * Final outcome of a contact. Positive is zero, so an unset value reads as Positive, not as None
 * (100).
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonContactFinalResult
    {
        [Description("Negativo")]
        Negative = 1,
        [Description("Positivo")]
        Positive = 0,
        [Description("Neutro")]
        None = 100
    }
}
