/*
 * Cardiorespiratory conditions: asthma, bronchitis, sinusitis, dyspnea on exercise, ventricular
 * arrhythmias, arteriosclerosis and mitral valve prolapse, numbered 0 to 6, plus Others at 100.
 * Asthma, at zero, is the default.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    public enum Cardiorespiratorys
    {
        [Description("Asma")]
        Asthma = 0,
        [Description("Bronquite")]
        Bronchitis = 1,
        [Description("Sinusite")]
        Sinusitis = 2,
        [Description("Dispnéia em exercício")]
        DyspneaOnExercise = 3,
        [Description("Arritmias ventriculares")]
        VentricularArrhythmias = 4,
        [Description("Asteriosclerose")]
        Arteriosclerosis = 5,
        [Description("Prolápso da válvula mitral")]
        MitralValveProlapse = 6,
        [Description("Outros")]
        Others = 100
    }
}
