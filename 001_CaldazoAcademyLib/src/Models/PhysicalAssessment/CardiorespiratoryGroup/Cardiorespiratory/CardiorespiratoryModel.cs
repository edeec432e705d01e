/*
 * Holds resting cardiorespiratory data: heart rate, pressure, a description and two enum
 * selections for the maximum-heart-rate equation and the classification.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory
{
    [System.Serializable]
    public class CardiorespiratoryModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public int FcRest { get; set; }
        /// <summary>
        /// Kept as a string, unlike the integer FcRest, so any format is stored unparsed.
        /// </summary>
        public string PaRest { get; set; }
        public string Description { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.EquationsFcMax EquationsFcMax { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.ClassificationIndividuals ClassificationIndividuals { get; set; }
    }
}
