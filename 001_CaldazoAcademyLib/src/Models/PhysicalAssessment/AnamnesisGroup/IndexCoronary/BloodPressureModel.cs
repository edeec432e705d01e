/*
 * Serializable coronary-risk factor that holds one BloodPressure enum value and a description, as
 * one part of IndexCoronaryModel.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class BloodPressureModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public BloodPressureModel()
        {
            // A new instance starts at Superior120 rather than the enum's default value.
            this.BloodPressure = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.BloodPressure.Superior120;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.BloodPressure BloodPressure { get; set; }
        public string Description { get; set; }
    }
}
