/*
 * Exposes only the HeadNeck part of a PosturalAssessmentsModel as one postural input item. Both
 * emptiness and the summary text are read from model.HeadNeck, and no other part of the model is
 * consulted.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class HeadNeckItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public HeadNeckItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Checks HeadNeck's ModelState alone, so this item can be empty while other parts of
            // the same model are filled.
            IsEmpty = (model.HeadNeck.ModelState == 0);
        }

        public HeadNeckItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.HeadNeck.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Cabeça/Pescoço"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Cabeça/Pescoço"; }
        }
    }
}
