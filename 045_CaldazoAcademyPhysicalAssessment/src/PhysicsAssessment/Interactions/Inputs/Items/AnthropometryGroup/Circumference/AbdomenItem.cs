/*
 * Lists the abdomen circumference of a SimplePartsModel under the body-perimeter category, showing
 * the stored number when filled and a prompt to register it when empty.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
    [ItemCategory("Perímetros Corporais", 32)]
    public class AbdomenItem : EnumItemBase<SimplePartsModel>
    {
        #region Properties

        protected override string FilledTitleText
        {
            get { return "Circunferência do Abdômen"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Circunferência do Abdômen"; }
        }
        #endregion

        public AbdomenItem(SimplePartsModel model):base(model)
        {
            // Zero or a negative value counts as not yet measured, so the item shows EmptyText.
            IsEmpty = model.Abdomen <= 0;
        }
        public AbdomenItem():this(new SimplePartsModel()) { }

        protected override string OnMakeFilledText(SimplePartsModel model)
        {
            // Convert.ToString formats the number with the current culture.
            return Convert.ToString(model.Abdomen);
        }
    }
}
