using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os tipos de controles de acesso as pessoas igual ao enumerador do Firebird.
    /// </summary>
    public enum EnumAuthorizationMode
    {
        /// <summary>
        /// Values mirror the database enumeration, so existing numbers must not be renumbered.
        /// </summary>
        [Description("Sem Acesso")]
        None = 0,
        [Description("Acesso Local com Teclado ou Biometria")]
        KeyboardAndBiometric = 1,
        [Description("Acesso Local somente com Biometria")]
        OnlyBiometric = 2,
        /// <summary>
        /// Value ten leaves a gap after the local modes.
        /// </summary>
        [Description("Acesso pela Internet com Teclado ou Biometria")]
        InternetKeyboardAndBiometric = 10
    }
}
