/*
 * Holds six limb circumference readings, each as a separate shared CircumferenceModel instance.
 * Arm and thigh each have a relaxed slot and a contracted slot, so both readings of the same
 * segment are kept apart. Forearm and calf have only one slot each. The constructor builds all
 * six, so a new instance needs no null checks before these properties are used.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup
{
    [System.Serializable]
    public class DoublePartsModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public DoublePartsModel()
        {
            // Each property gets its own new instance, so no two slots share a reference. Unlike
            // AnthropometryGroupModel, this constructor does not set ModelState on them.
            this.ArmCircumference = new Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel();
            this.CalfCircumference = new Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel();
            this.ContractedArmCircumference = new Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel();
            this.ForeArmCircumference = new Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel();
            this.ThighCircumference = new Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel();
            this.ContractedThighCircumference = new Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel();
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel ArmCircumference { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel CalfCircumference { get; set; }
        /// <summary>
        /// Contracted reading of the arm, stored separately from ArmCircumference.
        /// </summary>
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel ContractedArmCircumference { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel ForeArmCircumference { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel ThighCircumference { get; set; }
        /// <summary>
        /// Contracted reading of the thigh, stored separately from ThighCircumference.
        /// </summary>
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared.CircumferenceModel ContractedThighCircumference { get; set; }
    }
}
