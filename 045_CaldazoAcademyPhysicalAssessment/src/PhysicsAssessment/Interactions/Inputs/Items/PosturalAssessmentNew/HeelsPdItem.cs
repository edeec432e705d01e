/*
 * Exposes the HeelsPd part of a PosturalAssessmentsModel as a postural input item. Its empty state
 * and its summary both come from model.HeelsPd alone.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class HeelsPdItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public HeelsPdItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Zero in HeelsPd.ModelState marks this item empty, whatever the model's other parts
            // hold.
            IsEmpty = (model.HeelsPd.ModelState == 0);
        }

        public HeelsPdItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // The summary is HeelsPd's Description text as it stands.
            return model.HeelsPd.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Calcanhares"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Calcanhares"; }
        }
    }
}
