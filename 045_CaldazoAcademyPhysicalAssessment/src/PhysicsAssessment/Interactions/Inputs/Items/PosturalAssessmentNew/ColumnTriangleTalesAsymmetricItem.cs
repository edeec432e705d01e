/*
 * Defines the entry for an asymmetric spine/Thales-triangle deviation, drawn by the shared
 * postural card from the ColumnTriangleTalesAsymmetric part of the assessment model.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.PosturalAssessmentNew
{
    [ItemCategoryAttribute("Desvios", 82)]
    public class ColumnTriangleTalesAsymmetricItem : EnumItemPosturalBase<PosturalAssessmentsModel>
    {
        public ColumnTriangleTalesAsymmetricItem(PosturalAssessmentsModel model) : base(model)
        {
            // Any ModelState other than New selects the filled card, whose value line shows this
            // part's Description.
            IsEmpty = model.ColumnTriangleTalesAsymmetric.ModelState == ModelStates.New;
        }

        /// <summary>
        /// The parameterless form wraps a newly created model, so the item's emptiness then depends
        /// on that model's starting state for this part.
        /// </summary>
        public ColumnTriangleTalesAsymmetricItem() : this(new PosturalAssessmentsModel()) { }


        protected override string OnMakeFilledText(PosturalAssessmentsModel model)
        {
            return model.ColumnTriangleTalesAsymmetric.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Desvio da Coluna/Triângulo de Tales Assimétrico"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Desvio da Coluna/Triângulo de Tales Assimétrico"; }
        }
    }
}
