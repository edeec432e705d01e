/*
 * Exposes the Pectoral part of a PosturalAssessmentsModel as a postural input item. Its empty
 * state and summary text depend on model.Pectoral alone.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class PectoralItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public PectoralItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // A zero Pectoral ModelState marks the item empty.
            IsEmpty = (model.Pectoral.ModelState == 0);
        }

        public PectoralItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns Pectoral's stored Description as the filled text.
            return model.Pectoral.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio Peitoral"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio Peitoral"; }
        }
    }
}
