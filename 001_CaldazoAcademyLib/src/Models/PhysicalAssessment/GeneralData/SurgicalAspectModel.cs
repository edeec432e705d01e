/*
 * Serializable ModelBase model that holds a surgical aspect and an accompanying observation, both
 * as plain strings.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
    [System.Serializable]
    public class SurgicalAspectModel : ModelBase
    {
        public string SurgicalAspect { get; set; }

        public string Observation { get; set; }
    }
}
