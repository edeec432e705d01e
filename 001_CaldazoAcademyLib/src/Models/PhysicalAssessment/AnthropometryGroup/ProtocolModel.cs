/*
 * Holds the body-composition protocol choices as enum selections, together with one stored
 * ideal-weight figure. Nothing here computes or checks a value.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup
{
    [System.Serializable]
    public class ProtocolModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Race Race { get; set; }
        /// <summary>
        /// The adult and youth fat-percentage selections are both kept. Nothing here enforces that
        /// only one of them applies.
        /// </summary>
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.PercentOfFatPerAgeRaceAdults PercentOfFatPerAgeRaceAdults { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.PercentOfFatPerAgeRaceYouth PercentOfFatPerAgeRaceYouth { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.BodyDensity BodyDensity { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Classification Classification { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.IdealWeightBased IdealWeightBased { get; set; }
        /// <summary>
        /// Numeric result paired with the IdealWeightBased choice. It is stored as given, never
        /// derived here.
        /// </summary>
        public decimal IdealWeightBasedValue { get; set; }
    }
}
