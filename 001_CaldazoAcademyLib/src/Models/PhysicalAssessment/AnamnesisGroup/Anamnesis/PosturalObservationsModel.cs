/*
 * Serializable ModelBase model that carries a single Observations string for postural
 * observations.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis
{
    [System.Serializable]
    public class PosturalObservationsModel : ModelBase
    {
        public string Observations { get; set; }
    }
}
