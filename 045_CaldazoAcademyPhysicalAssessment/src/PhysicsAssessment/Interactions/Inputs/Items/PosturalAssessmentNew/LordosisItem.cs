/*
 * Exposes the Lordosis part of a PosturalAssessmentsModel as a postural input item. Its empty
 * state and summary text are both taken from model.Lordosis.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategory("Desvios", 8)]
    public class LordosisItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public LordosisItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Zero in Lordosis.ModelState makes this item empty, regardless of the other parts.
            IsEmpty = (model.Lordosis.ModelState == 0);
        }

        public LordosisItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            // Returns Lordosis's Description unchanged.
            return model.Lordosis.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Lordose"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Lordose"; }
        }
    }
}
