/*
 * Shows the waist circumference stored in a SimplePartsModel as a "Perímetros Corporais" item,
 * with a "Cadastrar" prompt while unset.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
  [ItemCategory("Perímetros Corporais", 31)]
  public class WaistItem : EnumItemBase<SimplePartsModel>
  {
    public WaistItem(SimplePartsModel model)
      : base(model)
    {
      // Values of 0 or below count as not entered. For example, 80 makes the item filled and shows
      // 80.
      base.IsEmpty = model.Waist <= 0;
    }

    public WaistItem()
      : this(new SimplePartsModel())
    {
    }

    protected override string OnMakeFilledText(SimplePartsModel model)
    {
      // Uses the current culture, so fractional values may use a comma separator.
      return Convert.ToString(model.Waist);
    }

    protected override string FilledTitleText
    {
      get { return "Circunferência da Cintura"; }
    }

    protected override string EmptyText
    {
      get { return "Cadastrar Circunferência da Cintura"; }
    }
  }
}
