/*
 * Shows the thigh skinfold from a SkinfoldsModel under "Dobras Cutâneas". It is separate from the
 * thigh circumference item, which reads DoublePartsModel.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 51)]
  public class ThighSkinfoldItem : EnumItemBase<SkinfoldsModel>
  {
    public ThighSkinfoldItem(SkinfoldsModel model)
      : base(model)
    {
      // A value of 0 or below means unset. For example, 20 makes the item filled.
      base.IsEmpty = model.ThighSkinfold <= 0;
    }

    public ThighSkinfoldItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // The current culture sets the decimal separator used in the text.
      return Convert.ToString(model.ThighSkinfold);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Coxa (CX)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Coxa (CX)"; }
    }
  }
}
