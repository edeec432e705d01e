/*
 * Lists the calf circumference held in a DoublePartsModel under the body-perimeter category, using
 * the measurement's Description as both the filled text and the emptiness test.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
    [ItemCategory("Perímetros Corporais", 37)]
    public class CalfItem : EnumItemBase<DoublePartsModel>
    {
        #region Properties

        protected override string FilledTitleText
        {
            get { return "Circunferência da Panturrilha"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Circunferência da Panturrilha"; }
        }
        #endregion
        
        public CalfItem(DoublePartsModel model):base(model)
        {
            // A null Description marks the item empty; CalfCircumference must be non-null or this
            // line throws.
            IsEmpty = model.CalfCircumference.Description == null;
        }
        public CalfItem():this(new DoublePartsModel()) { }

        protected override string OnMakeFilledText(DoublePartsModel model)
        {
            // Returns the Description as-is, so an empty string shows as blank filled text.
            return model.CalfCircumference.Description;
        }
    }
}
