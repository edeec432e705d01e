/*
 * Serializable coronary-risk factor that holds one FamilyHistory enum value and a description, as
 * one part of IndexCoronaryModel.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class FamilyHistoryModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public FamilyHistoryModel()
        {
            // A new instance starts at Nothing rather than the enum's default value.
            this.FamilyHistory = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.FamilyHistory.Nothing;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.FamilyHistory FamilyHistory { get; set; }
        public string Description { get; set; }
    }
}
