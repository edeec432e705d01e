/*
 * Lists the contracted-arm circumference of a DoublePartsModel under the body-perimeter category,
 * showing the measurement's Description once one is set.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
    [ItemCategory("Perímetros Corporais", 35)]
    public class ContractedArmItem : EnumItemBase<DoublePartsModel>
    {
        #region Properties

        protected override string FilledTitleText
        {
            get { return "Circunferência do Braço Contraído"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Circunferência do Braço Contraído"; }
        }
        #endregion
        
        public ContractedArmItem(DoublePartsModel model):base(model)
        {
            // Emptiness depends only on Description being null; ContractedArmCircumference must be
            // non-null, since it is read without a check.
            IsEmpty = model.ContractedArmCircumference.Description == null;
        }
        public ContractedArmItem():this(new DoublePartsModel()) { }

        protected override string OnMakeFilledText(DoublePartsModel model)
        {
            // Returns the Description as-is, with no formatting.
            return model.ContractedArmCircumference.Description;
        }
    }
}
