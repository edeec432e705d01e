/*
 * Shows the suprailiac skinfold from a SkinfoldsModel under "Dobras Cutâneas", with category
 * number 50.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 50)]
  public class SuprailiacItem : EnumItemBase<SkinfoldsModel>
  {
    public SuprailiacItem(SkinfoldsModel model)
      : base(model)
    {
      // Empty while the value is 0 or below. A value of 11 makes the item filled.
      base.IsEmpty = model.Suprailiac <= 0;
    }

    public SuprailiacItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // Converted under the current culture, so decimals may show with a comma.
      return Convert.ToString(model.Suprailiac);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Supra-Ilíaca (Si)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Supra-Ilíaca (Si)"; }
    }
  }
}
