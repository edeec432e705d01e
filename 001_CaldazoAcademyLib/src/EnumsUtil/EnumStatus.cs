using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador genérico para os vários status OOP.
    /// </summary>
    public enum EnumStatus
    {
        /// <summary>
        /// Zero is disabled, so a default-initialised status reads as inactive.
        /// </summary>
        [Description("Desativada")]
        Disabled = 0,
        [Description("Ativa")]
        Enabled = 1
    }
}
