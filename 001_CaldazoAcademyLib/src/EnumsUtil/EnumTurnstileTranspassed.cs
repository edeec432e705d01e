/*
 * Result of a turnstile passage: not passed, passed, entered or exited. NotTranspassed is zero and
 * is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumTurnstileTranspassed
    {
        [Description("Não Passou")]
        NotTranspassed = 0,
        [Description("Passou")]
        Transpassed = 1,
        [Description("Entrou")]
        TranspassedIn = 2,
        [Description("Saiu")]
        TranspassedOut = 3
    }
}
