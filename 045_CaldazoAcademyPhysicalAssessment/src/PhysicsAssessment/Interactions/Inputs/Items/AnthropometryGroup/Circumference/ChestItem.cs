/*
 * Lists the chest circumference of a SimplePartsModel under the body-perimeter category,
 * formatting the stored number as the filled text.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
    [ItemCategory("Perímetros Corporais", 30)]
    public class ChestItem : EnumItemBase<SimplePartsModel>
    {
        #region Properties

        protected override string FilledTitleText
        {
            get { return "Circunferência do Tórax"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Circunferência do Tórax"; }
        }
        #endregion

        public ChestItem(SimplePartsModel model):base(model)
        {
            // Any value at or below zero is treated as unmeasured, so a model with Chest 0 shows
            // the registration prompt.
            IsEmpty = model.Chest <= 0;
        }
        public ChestItem():this(new SimplePartsModel()) { }

        protected override string OnMakeFilledText(SimplePartsModel model)
        {
            // Formats with Convert.ToString, so the decimal separator follows the current culture.
            return Convert.ToString(model.Chest);
        }
    }
}
