/*
 * Serializable coronary-risk factor that holds one Cholesterol enum value and a description, as
 * one part of IndexCoronaryModel.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class CholesterolModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public CholesterolModel()
        {
            // A new instance starts at Cholesterol181205 rather than the enum's default value.
            this.Cholesterol = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Cholesterol.Cholesterol181205;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Cholesterol Cholesterol { get; set; }
        public string Description { get; set; }
    }
}
