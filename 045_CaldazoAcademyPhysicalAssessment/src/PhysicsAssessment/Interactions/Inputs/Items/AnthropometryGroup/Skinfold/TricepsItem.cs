/*
 * Shows the triceps skinfold from a SkinfoldsModel. When an application registry setting asks for
 * it, the item is also flagged to stay visible.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
  [ItemCategory("Dobras Cutâneas", 52)]
  public class TricepsItem : EnumItemBase<SkinfoldsModel>
  {
    public TricepsItem(SkinfoldsModel model)
      : base(model)
    {
      base.IsEmpty = model.Triceps <= 0;
      // Runs after IsEmpty is set. The parameterless constructor chains here and then calls it a
      // second time, which has no further effect.
      VerifyVisibleMode();
    }

    private void VerifyVisibleMode()
    {
      // The setting can only turn the flag on. When the setting is false, _allwaysVisible keeps
      // whatever the base class gave it.
      if (Lib.RegistryData.AppRegistry.Instance.PhysicalAssessmentTricepsItemAllwaysVisible)
      {
        this._allwaysVisible = true;
      }


    }

    public TricepsItem()
      : this(new SkinfoldsModel())
    {
      VerifyVisibleMode();
    }


    protected override string OnMakeFilledText(SkinfoldsModel model)
    {
      return Convert.ToString(model.Triceps);
    }

    protected override string FilledTitleText
    {
      get { return "Dobra Cutânea Tríceps (TR)"; }
    }

    protected override string EmptyText
    {
      get { return "Nova Dobra Cutânea Tríceps (TR)"; }
    }
  }
}
