using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos de Prioridades.
    /// </summary>
    public enum EnumPriority
    {
        /// <summary>
        /// Ordered ascending, so comparing values ranks priority from normal to high.
        /// </summary>
        [Description("Normal")]
        Normal = 0,
        [Description("Média")]
        Medium = 1,
        [Description("Alta")]
        High = 2
    }
}
