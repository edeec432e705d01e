/*
 * Shows the axillary skinfold from a SkinfoldsModel under "Dobras Cutâneas". It is one of several
 * items that read different fields of the same model.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 45)]
  public class AxillaryItem : EnumItemBase<SkinfoldsModel>
  {
    public AxillaryItem(SkinfoldsModel model)
      : base(model)
    {
      // Zero or negative means not measured. A value of 12 makes the item filled with the text 12.
      base.IsEmpty = model.Axillary <= 0;
    }

    public AxillaryItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // Formatted with the current culture, so decimals may show with a comma.
      return Convert.ToString(model.Axillary);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Axilar Média (AM)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Axilar Média (AM)"; }
    }
  }
}
