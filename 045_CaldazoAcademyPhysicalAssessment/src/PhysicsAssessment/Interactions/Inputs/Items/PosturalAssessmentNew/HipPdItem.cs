/*
 * Exposes the HipPd part of a PosturalAssessmentsModel as a postural input item. Its empty state
 * and its summary text both come from model.HipPd.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class HipPdItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public HipPdItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Only HipPd's ModelState decides emptiness, and zero means empty.
            IsEmpty = (model.HipPd.ModelState == 0);
        }

        public HipPdItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns HipPd's stored Description unchanged as the filled text.
            return model.HipPd.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Quadril"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Quadril"; }
        }
    }
}
