using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    /// <summary>
    /// Serializable coronary risk factor for body weight, with an optional description.
    /// </summary>
    [System.Serializable]
    public class WeightModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public WeightModel()
        {
            // A new instance starts at First, so an unedited form saves this band.
            this.Weight = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Weight.First;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Weight Weight { get; set; }
        public string Description { get; set; }
    }
}
