/*
 * Exposes the KneePd part of a PosturalAssessmentsModel as a postural input item. Emptiness and
 * summary text are both read from model.KneePd only.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class KneePdItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public KneePdItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Zero in KneePd.ModelState marks this item empty, even when the model's other parts
            // are filled.
            IsEmpty = (model.KneePd.ModelState == 0);
        }

        public KneePdItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns KneePd's Description as the filled text.
            return model.KneePd.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Joelhos"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Joelhos"; }
        }
    }
}
