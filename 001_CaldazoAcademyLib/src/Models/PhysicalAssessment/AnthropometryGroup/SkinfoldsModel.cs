/*
 * Holds nine skinfold thickness readings as decimals. Which ones a protocol uses is decided
 * outside this class.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup
{
    [System.Serializable]
    public class SkinfoldsModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        /// <summary>
        /// There is no constructor, so every reading defaults to 0. A zero cannot be told apart
        /// from a site that was never measured.
        /// </summary>
        public decimal Abdominal { get; set; }
        public decimal Axillary { get; set; }
        public decimal Biceps { get; set; }
        public decimal CalfSkinfold { get; set; }
        public decimal PectoralChest { get; set; }
        public decimal Subscapularis { get; set; }
        public decimal Suprailiac { get; set; }
        public decimal ThighSkinfold { get; set; }
        public decimal Triceps { get; set; }
    }
}
