/*
 * Exposes the ShoulderScapula part of a PosturalAssessmentsModel as a postural input item, kept
 * apart from ShoulderScapulaPl. Its emptiness and summary text come from model.ShoulderScapula.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class ShoulderScapulaItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public ShoulderScapulaItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Zero in ShoulderScapula.ModelState marks this item empty, while the other parts of
            // the model are not checked.
            IsEmpty = (model.ShoulderScapula.ModelState == 0);
        }

        public ShoulderScapulaItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns ShoulderScapula's Description unchanged.
            return model.ShoulderScapula.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Ombros/Escápulas"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Ombros/Escápulas"; }
        }
    }
}
