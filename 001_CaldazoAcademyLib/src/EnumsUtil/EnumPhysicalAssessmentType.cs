/*
 * Origin of a physical assessment: own, imported or a reassessment. Values start at 1, so the
 * default of zero names no member.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{

    public enum EnumPhysicalAssessmentType
    {
        /// <summary>
        /// Avaliação
        /// </summary>
        [Description("Avaliação")]
        Owner = 1,
        /// <summary>
        /// Avaliação Importada
        /// </summary>
        [Description("Avaliação Importada")]
        Imported = 2,
        [Description("Reavaliação")]
        Renew = 3
    }
}
