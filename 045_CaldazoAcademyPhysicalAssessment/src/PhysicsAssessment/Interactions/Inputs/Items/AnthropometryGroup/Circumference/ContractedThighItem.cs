/*
 * Describes the contracted-thigh circumference entry in the body-perimeter category. Its title,
 * prompt and displayed value all come from the model's ContractedThighCircumference part.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
    [ItemCategoryAttribute("Perímetros Corporais", 36)]
    public class ContractedThighItem : EnumItemBase<DoublePartsModel>
    {
        public ContractedThighItem(DoublePartsModel model) : base(model)
        {
            // The item is empty only while the description is null. An empty string still counts
            // as filled.
            IsEmpty = model.ContractedThighCircumference.Description == null;
        }

        public ContractedThighItem() : this(new DoublePartsModel()) { }


        protected override string OnMakeFilledText(DoublePartsModel model)
        {
            return model.ContractedThighCircumference.Description;
        }

        protected override string FilledTitleText
        {
            get { return "Circunferência da Coxa Contraída"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Circunferência da Coxa Contraída"; }
        }
    }
}
