/*
 * Exposes the KneePl part of a PosturalAssessmentsModel as a postural input item. Its emptiness
 * and its summary text both come from model.KneePl, separately from KneePd.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class KneePlItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public KneePlItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Only KneePl's ModelState is checked, and zero means empty.
            IsEmpty = (model.KneePl.ModelState == 0);
        }

        public KneePlItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns KneePl's stored Description unchanged.
            return model.KneePl.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio dos Joelhos (Posição Lateral)"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio dos Joelhos (Posição Lateral)"; }
        }
    }
}
