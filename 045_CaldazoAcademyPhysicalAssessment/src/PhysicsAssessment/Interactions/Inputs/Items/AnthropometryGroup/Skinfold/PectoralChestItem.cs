/*
 * Shows the pectoral (chest) skinfold from a SkinfoldsModel under "Dobras Cutâneas", with category
 * number 48.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 48)]
  public class PectoralChestItem : EnumItemBase<SkinfoldsModel>
  {
    public PectoralChestItem(SkinfoldsModel model)
      : base(model)
    {
      // A value of 0 or below marks the item empty. A positive value such as 10 marks it filled.
      base.IsEmpty = model.PectoralChest <= 0;
    }

    public PectoralChestItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // Formatted by Convert.ToString under the current culture, so 10.5 may appear as 10,5.
      return Convert.ToString(model.PectoralChest);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Peitroal (Torácica) (PT)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Peitroal (Torácica) (PT)"; }
    }
  }
}
