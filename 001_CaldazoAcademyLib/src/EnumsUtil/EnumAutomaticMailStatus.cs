using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos do Status do Mail.
    /// </summary>
    public enum EnumAutomaticMailStatus
    {
        /// <summary>
        /// Zero means active, so a default-initialised value reads as active.
        /// </summary>
        [Description("Ativo")]
        Active = 0,
        [Description("Inativo")]
        Inactive = 1
    }
}
