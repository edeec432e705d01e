/*
 * Defines the abdomen/hip deviation entry in the deviations category, reading its value from the
 * AbdomenHip part of a postural assessment model.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategoryAttribute("Desvios", 81)]
    public class AbdomenHipItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public AbdomenHipItem(PosturalAssessmentsModel model) : base(model)
        {
            // Emptiness comes from the part's model state, not its text. While AbdomenHip is still
            // New, the prompt is shown even if a Description is present.
            IsEmpty = model.AbdomenHip.ModelState == ModelStates.New;
        }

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
