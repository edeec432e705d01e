/*
 * Holds six single-site body measurements as decimals. With no constructor, each starts at 0 until
 * set.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup
{
    [System.Serializable]
    public class SimplePartsModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public decimal Abdomen { get; set; }
        public decimal Chest { get; set; }
        public decimal Femur { get; set; }
        public decimal Hip { get; set; }
        public decimal Humerus { get; set; }
        public decimal Waist { get; set; }
    }
}
