using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos para o Método de Cálculo de Massa Muscular Magra (Composição Corporal).
    /// </summary>
    public enum EnumMuscleCalcMethod
    {
        /// <summary>
        /// Automatic is zero and the default. The other two force bone diameters on or off in the
        /// body-composition calculation.
        /// </summary>
        [Description("Automático")]
        Automatic = 0,
        [Description("Sempre considerar Diâmetros Ósseos")]
        ConsiderBones = 1,
        [Description("Nunca considerar Diâmetros Ósseos")]
        NotConsiderBones = 2
    }
}
