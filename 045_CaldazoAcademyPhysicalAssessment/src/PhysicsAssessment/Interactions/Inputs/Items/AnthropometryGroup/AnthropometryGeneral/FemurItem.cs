/*
 * Shows the femur diameter from a SimplePartsModel as a "Diâmetros Ósseos" item. The item shows
 * the value once it is set, and a prompt title while it is not.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral
{
  [ItemCategory("Diâmetros Ósseos", 2)]
  public class FemurItem : EnumItemBase<SimplePartsModel>
  {
    public FemurItem(SimplePartsModel model)
      : base(model)
    {
      // Zero or any negative value counts as not measured. For example, 0 leaves the item empty
      // and 4.2 makes it filled.
      base.IsEmpty = model.Femur <= 0;
    }

    public FemurItem()
      : this(new SimplePartsModel())
    {
    }

    protected override string OnMakeFilledText(SimplePartsModel model)
    {
      // Formatted with the current culture, so 4.2 may read 4,2.
      return Convert.ToString(model.Femur);
    }

    protected override string FilledTitleText
    {
      get { return "Diâmetro do Fêmur"; }
    }

    protected override string EmptyText
    {
      get { return "Novo Diâmetro do Fêmur"; }
    }
  }
}
