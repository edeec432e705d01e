/*
 * Wraps the AbdomenHip part of a PosturalAssessmentsModel as a deviation item. The item counts as
 * empty while that part is still New; otherwise it supplies the part's Description and fixed
 * titles.
 */
using Caldazo.Academy.Lib.Models;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessment
{
    [ItemCategory("Desvios", 81)]
    public class AbdomenHipItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public AbdomenHipItem(PosturalAssessmentsModel model)
            : base(model)
        {
            // Throws if model or model.AbdomenHip is null, and any ModelState other than New
            // counts as filled.
            base.IsEmpty = (model.AbdomenHip.ModelState == ModelStates.New);
        }
        /// <summary>
        /// Builds on a fresh model, so emptiness follows whatever state a new AbdomenHip starts in.
        /// </summary>
        public AbdomenHipItem() : this(new PosturalAssessmentsModel()) { }
        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.AbdomenHip.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio do Abdômen/Quadril"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio do Abdômen/Quadril"; }
        }
    }
}
