/*
 * Exposes the Trunk part of a PosturalAssessmentsModel as a postural input item. Its emptiness and
 * summary text both come from model.Trunk alone.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class TrunkItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public TrunkItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // A zero Trunk ModelState marks the item empty.
            IsEmpty = (model.Trunk.ModelState == 0);
        }

        public TrunkItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns Trunk's Description as the filled text.
            return model.Trunk.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Tronco"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Tronco"; }
        }
    }
}
