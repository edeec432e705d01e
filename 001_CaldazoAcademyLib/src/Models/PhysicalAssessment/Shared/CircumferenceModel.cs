using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared
{
    /// <summary>
    /// One circumference measured on both sides; the editors fill Average, Difference and the
    /// Description text from Left and Right.
    /// </summary>
    [Serializable]
    public class CircumferenceModel : ModelBase
    {
        public decimal Left { get; set; }
        public decimal Right { get; set; }
        public decimal Average { get; set; }
        public decimal Difference { get; set; }
        public string Description { get; set; }
    }
}
