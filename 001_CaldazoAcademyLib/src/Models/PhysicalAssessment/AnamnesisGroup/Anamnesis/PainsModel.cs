/*
 * Serializable record that pairs one Pains enum value with a free-text observation, and adds
 * whatever state ModelBase carries.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis
{
    [System.Serializable]
    public class PainsModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Pains Pain { get; set; }
        /// <summary>
        /// Plain text with no checks, null until assigned.
        /// </summary>
        public string Observation { get; set; }
    }
}
