/*
 * Kinds of allergy: allergic rhinitis, dust, mites, medicines, food and climate change, numbered 0
 * to 5, plus Others at 100. AllergicRhinitis is zero and is the default.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    public enum AllergicReactions
    {
        [Description("Rinite alérgica")]
        AllergicRhinitis = 0,
        [Description("Pó e poeira")]
        Dust = 1,
        [Description("Ácaro")]
        Mite = 2,
        [Description("Medicamentos")]
        Medicine = 3,
        [Description("Alimentos")]
        Food = 4,
        [Description("Mudanças climáticas")]
        ClimateChange = 5,
        [Description("Outros")]
        Others = 100,
    }
}
