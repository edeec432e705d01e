/*
 * Stores stature, mass and Imc as decimals. Nothing here computes Imc from the other two, so it
 * holds whatever the caller stores.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup
{
    [System.Serializable]
    public class ImcModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public decimal Stature { get; set; }
        public decimal Mass { get; set; }
        public decimal Imc { get; set; }
    }
}
