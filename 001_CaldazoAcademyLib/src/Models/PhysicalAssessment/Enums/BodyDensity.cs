using System.ComponentModel;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    /// <summary>
    /// Body density protocol, named by the skinfolds it asks for. The Weltman formulas use no
    /// skinfold.
    /// </summary>
    public enum BodyDensity
    {
        [Description("Pollock e Schild - 4 dobras")]
        POLLOCK_AND_SCHILD_FOUR_FOLDS = 0,
        [Description("Pollock e Schild - 3 dobras")]
        POLLOCK_AND_SCHILD_THREE_FOLDS = 1,
        [Description("Slaughter - 3 dobras")]
        SLAUGHTER_THREE_FOLDS = 2,
        [Description("Jackson e Pollock - 3 dobras")]
        JACKSON_AND_POLLOCK_THREE_FOLDS = 3,
        [Description("Jackson e Pollock - 7 dobras")]
        JACKSON_AND_POLLOCK_SEVEN_FOLDS = 4,
        [Description("Jackson e Pollock - 10 dobras")]
        JACKSON_AND_POLLOCK_TEN_FOLDS = 5,
        [Description("Petroski - 4 dobras")]
        PETROSKI_FOUR_FOLDS = 6,
        [Description("Jackson e Pollock - 14 dobras")]
        JACKSON_AND_POLLOCK_FOURTEEN_FOLDS = 7,
        [Description("Jackson e Pollock - 5 dobras")]
        JACKSON_AND_POLLOCK_FIVE_FOLDS = 8,
        [Description("Jackson, Pollock e Ward - 3 dobras")]
        JACKSON_POLLOCK_AND_WARD_THREE_FOLDS = 9,
        [Description("Guedes - 2 dobras")]
        GUEDES_TWO_FOLDS = 10,
        [Description("Guedes - 3 dobras")]
        GUEDES_THREE_FOLDS = 11,
        [Description("Durnin e Womersley - 4 dobras")]
        DURNIN_AND_WOMERSLEY_FOUR_FOLDS = 12,
        [Description("Durnin e Womersley - 8 dobras")]
        DURNIN_AND_WOMERSLEY_EIGHT_FOLDS = 13,
        [Description("Weltman 1988 - Homens")]
        Weltman1988Man0D = 14,
        [Description("Weltman 1988 - Mulheres")]
        Weltman1988Woman0D = 15
    }
}
