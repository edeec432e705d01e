/*
 * Hip asymmetry observed in a physical assessment: none, or elevation or rotation of the left or
 * right pelvis. Nothing is zero, so an unset value means no asymmetry.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    public enum AsymmetryHip
    {
        [Description("Nenhuma")]
        Nothing = 0,
        [Description("Elevação da pelve esquerda")]
        ElevationOfTheLeftPelvis = 1,
        [Description("Elevação da pelve direita")]
        ElevationOfTheRightPelvis = 2,
        [Description("Rotação da pelve esquerda")]
        RotationOfTheLeftPelvis = 3,
        [Description("Rotação da pelve direita")]
        RotationOfTheRightPelvis = 4,
    }
}
