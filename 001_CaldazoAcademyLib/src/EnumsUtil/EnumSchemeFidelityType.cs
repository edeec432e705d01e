using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos de Fidelidade do Plano.
    /// </summary>
    public enum EnumSchemeFidelityType
    {
        /// <summary>
        /// Zero counts the fidelity term in months; one counts it in days.
        /// </summary>
        [Description("Meses")]
        Months = 0,
        [Description("Dias")]
        Days = 1
    }
}
