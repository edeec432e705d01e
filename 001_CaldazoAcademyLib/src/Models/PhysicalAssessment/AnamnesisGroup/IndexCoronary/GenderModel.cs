/*
 * Serializable coronary-risk factor that holds one Gender enum value and a description, as one
 * part of IndexCoronaryModel.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class GenderModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public GenderModel()
        {
            // A new instance starts at Male rather than the enum's default value.
            this.Gender = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Gender.Male;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Gender Gender { get; set; }
        public string Description { get; set; }
    }
}
