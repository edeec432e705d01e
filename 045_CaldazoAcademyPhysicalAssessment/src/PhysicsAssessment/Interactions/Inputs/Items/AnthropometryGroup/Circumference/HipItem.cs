/*
 * Shows the hip circumference from a SimplePartsModel under "Perímetros Corporais", reading the
 * same model type as the bone-diameter items.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
  [ItemCategory("Perímetros Corporais", 33)]
  public class HipItem : EnumItemBase<SimplePartsModel>
  {
    public HipItem(SimplePartsModel model)
      : base(model)
    {
      // Zero or negative means unset. A value of 95 would make the item filled.
      base.IsEmpty = model.Hip <= 0;
    }

    public HipItem()
      : this(new SimplePartsModel())
    {
    }

    protected override string OnMakeFilledText(SimplePartsModel model)
    {
      // Formatted with the current culture, so 95.5 may read 95,5.
      return Convert.ToString(model.Hip);
    }

    protected override string FilledTitleText
    {
      get { return "Circunferência do Quadril"; }
    }

    protected override string EmptyText
    {
      get { return "Novo Circunferência do Quadril"; }
    }
  }
}
