/*
 * Shows the subscapular skinfold from a SkinfoldsModel under "Dobras Cutâneas", with category
 * number 49.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 49)]
  public class SubscapularisItem : EnumItemBase<SkinfoldsModel>
  {
    public SubscapularisItem(SkinfoldsModel model)
      : base(model)
    {
      // Zero or negative counts as no measurement. For example, 14 makes the item filled and
      // displays 14.
      base.IsEmpty = model.Subscapularis <= 0;
    }

    public SubscapularisItem()
      : this(new SkinfoldsModel())
    {
    }

    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      // Current culture formatting applies, so a fractional value may show a comma separator.
      return Convert.ToString(model.Subscapularis);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Sub-Escapular (SE)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Sub-Escapular (SE)"; }
    }
  }
}
