using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    /// <summary>
    /// Serializable coronary risk factor for smoking, with an optional description.
    /// </summary>
    [System.Serializable]
    public class SmokeModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public SmokeModel()
        {
            // A new instance starts at Nothing, so an unedited form records no smoking.
            this.Smoke = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Smoke.Nothing;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Smoke Smoke { get; set; }
        public string Description { get; set; }
    }
}
