/*
 * Shows the biceps skinfold from a SkinfoldsModel under "Dobras Cutâneas", with category number
 * 46.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 46)]
  public class BicepsItem : EnumItemBase<SkinfoldsModel>
  {
    public BicepsItem(SkinfoldsModel model)
      : base(model)
    {
      // The item counts as empty for 0 or any negative value. A value of 5, say, makes it filled.
      base.IsEmpty = model.Biceps <= 0;
    }

    public BicepsItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // The current culture decides the decimal separator, so 5.5 may read 5,5.
      return Convert.ToString(model.Biceps);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Bíceps (BI)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Bíceps (BI)"; }
    }
  }
}
