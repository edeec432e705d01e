/*
 * Exposes the Neck part of a PosturalAssessmentsModel as a postural input item, separate from the
 * HeadNeck part. Emptiness and summary text come from model.Neck.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class NeckItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public NeckItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Only Neck's ModelState decides emptiness, and zero means empty.
            IsEmpty = (model.Neck.ModelState == 0);
        }

        public NeckItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // The summary is Neck's Description text.
            return model.Neck.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Pescoço"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Pescoço"; }
        }
    }
}
