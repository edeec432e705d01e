/*
 * Access mode for each person: keyboard and biometrics, biometrics only, or blocked.
 * KeyboardAndBiometric is zero, so an unset value reads as that mode.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonAccessControlMode
    {
        [Description("Teclado e Biometria")]
        KeyboardAndBiometric = 0,
        [Description("Somente Biometria")]
        OnlyBiometric = 1,
        [Description("Acesso Bloqueado")]
        Blocked = 2
    }
}
