/*
 * Holds the anthropometry section of an assessment. This container does not derive from ModelBase.
 * Its measurement sub-models are created ready for use, and each one is marked New.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup
{
    [System.Serializable]
    public class AnthropometryGroupModel
    {
        public AnthropometryGroupModel()
        {
            // Four sub-models are created here, each with ModelState New, so they are never null
            // on a fresh instance.
            this.Imc = new ImcModel() { ModelState = Interaction.Lib.Interaction.Models.ModelStates.New };
            this.SimpleParts = new SimplePartsModel() { ModelState = Interaction.Lib.Interaction.Models.ModelStates.New };
            this.DoubleParts = new DoublePartsModel() { ModelState = Interaction.Lib.Interaction.Models.ModelStates.New };
            this.Skinfolds = new SkinfoldsModel() { ModelState = Interaction.Lib.Interaction.Models.ModelStates.New };
        }

        public ImcModel Imc { get; set; }
        public SimplePartsModel SimpleParts { get; set; }
        public DoublePartsModel DoubleParts { get; set; }
        public SkinfoldsModel Skinfolds { get; set; }
        /// <summary>
        /// The constructor does not create this one, so it stays null until it is assigned.
        /// </summary>
        public ProtocolModel Protocol { get; set; }
    }
}
