/*
 * Exposes the Kyphosis part of a PosturalAssessmentsModel as a postural input item. Whether it is
 * empty, and what it shows, depend on model.Kyphosis alone.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class KyphosisItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public KyphosisItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // A zero ModelState on Kyphosis marks the item empty.
            IsEmpty = (model.Kyphosis.ModelState == 0);
        }

        public KyphosisItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Shows Kyphosis's Description as the summary text.
            return model.Kyphosis.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Cifose"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Cifose"; }
        }
    }
}
