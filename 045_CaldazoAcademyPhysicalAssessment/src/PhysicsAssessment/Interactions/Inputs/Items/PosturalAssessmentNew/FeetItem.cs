/*
 * Defines the feet deviation entry, pairing fixed Portuguese title and prompt texts with the Feet
 * part of the postural assessment model.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategoryAttribute("Desvios", 83)]
    public class FeetItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public FeetItem(PosturalAssessmentsModel model) : base(model)
        {
            IsEmpty = model.Feet.ModelState == ModelStates.New;
        }

        public FeetItem() : this(new PosturalAssessmentsModel()) { }


        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Supplies the larger value label of the filled card, which Paint draws only while
            // Feet is not in the New state.
            return model.Feet.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Pés"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Pés"; }
        }
    }
}
