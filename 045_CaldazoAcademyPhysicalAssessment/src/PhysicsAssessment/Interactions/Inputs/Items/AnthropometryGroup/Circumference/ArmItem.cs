/*
 * Lists the arm circumference held in a DoublePartsModel under the body-perimeter category,
 * showing the measurement's Description when filled.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
    [ItemCategory("Perímetros Corporais", 34)]
    public class ArmItem : EnumItemBase<DoublePartsModel>
    {
        #region Properties

        protected override string FilledTitleText
        {
            get { return "Circunferência do Braço"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Circunferência do Braço"; }
        }
        #endregion

        public ArmItem(DoublePartsModel model):base(model)
        {
            // Only a null Description counts as empty, so an empty string still shows as filled;
            // ArmCircumference itself must not be null, since it is dereferenced here.
            IsEmpty = model.ArmCircumference.Description == null;

        }
        public ArmItem():this(new DoublePartsModel()) { }

        protected override string OnMakeFilledText(DoublePartsModel model)
        {
            return model.ArmCircumference.Description;
        }
    }
}
