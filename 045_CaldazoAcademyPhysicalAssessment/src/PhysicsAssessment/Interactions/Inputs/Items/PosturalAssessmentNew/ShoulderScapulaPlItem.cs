/*
 * Exposes the ShoulderScapulaPl part of a PosturalAssessmentsModel as a postural input item,
 * separate from ShoulderScapula. Emptiness and the summary text both come from
 * model.ShoulderScapulaPl.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class ShoulderScapulaPlItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public ShoulderScapulaPlItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Only ShoulderScapulaPl's ModelState is checked, and zero means empty, so the item
            // can be empty while ShoulderScapula is filled.
            IsEmpty = (model.ShoulderScapulaPl.ModelState == 0);
        }

        public ShoulderScapulaPlItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Shows ShoulderScapulaPl's Description as the summary.
            return model.ShoulderScapulaPl.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Ombros/Escápulas (Posição Lateral)"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Ombros/Escápulas (Posição Lateral)"; }
        }
    }
}
