/*
 * Shows the calf skinfold from a SkinfoldsModel under "Dobras Cutâneas". It uses CalfSkinfold, not
 * the circumference items' fields.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 47)]
  public class CalfSkinfoldItem : EnumItemBase<SkinfoldsModel>
  {
    public CalfSkinfoldItem(SkinfoldsModel model)
      : base(model)
    {
      // Anything at or below 0 leaves the item empty. For example, 9 fills it.
      base.IsEmpty = model.CalfSkinfold <= 0;
    }

    public CalfSkinfoldItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // Converted with the current culture, so fractions may use a comma, such as 9,5.
      return Convert.ToString(model.CalfSkinfold);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Panturrilha (Pant)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Panturrilha (Pant)"; }
    }
  }
}
