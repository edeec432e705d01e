/*
 * Shows the humerus diameter from a SimplePartsModel under "Diâmetros Ósseos", with category
 * number 1 against the femur item's 2.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral
{
  [ItemCategory("Diâmetros Ósseos", 1)]
  public class HumerusItem : EnumItemBase<SimplePartsModel>
  {
    public HumerusItem(SimplePartsModel model)
      : base(model)
    {
      // A value of 0 or below leaves the item empty. A value of 6.8, say, makes it filled.
      base.IsEmpty = model.Humerus <= 0;
    }

    public HumerusItem()
      : this(new SimplePartsModel())
    {
    }

    protected override string OnMakeFilledText(SimplePartsModel model)
    {
      // Uses current culture formatting, so a decimal separator may show as a comma.
      return Convert.ToString(model.Humerus);
    }

    protected override string FilledTitleText
    {
      get { return "Diâmetro do Úmero"; }
    }

    protected override string EmptyText
    {
      get { return "Novo Diâmetro do Úmero"; }
    }
  }
}
