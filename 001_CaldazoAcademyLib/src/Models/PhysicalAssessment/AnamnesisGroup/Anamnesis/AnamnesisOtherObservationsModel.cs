/*
 * Serializable ModelBase model that carries a single Observations string for the anamnesis
 * section.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis
{
    [System.Serializable]
    public class AnamnesisOtherObservationsModel : ModelBase
    {
        public string Observations { get; set; }
    }
}
