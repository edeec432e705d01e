/*
 * Shows the forearm circumference of a DoublePartsModel under "Perímetros Corporais". The value is
 * held as a sub-object whose Description supplies the text.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
  [ItemCategory("Perímetros Corporais", 36)]
  public class ForearmItem : EnumItemBase<DoublePartsModel>
  {
    public ForearmItem(DoublePartsModel model)
      : base(model)
    {
      // Only a null Description counts as empty. Unlike the numeric items, no number is compared
      // with zero.
      base.IsEmpty = model.ForeArmCircumference.Description == null;
    }

    public ForearmItem()
      : this(new DoublePartsModel())
    {
    }

    protected override string OnMakeFilledText(DoublePartsModel model)
    {
      // The text is passed through as is, with no number formatting.
      return model.ForeArmCircumference.Description;
    }

    protected override string FilledTitleText
    {
      get { return "Circunferência do Antebraço"; }
    }

    protected override string EmptyText
    {
      get { return "Cadastrar Circunferência do Antebraço"; }
    }
  }
}
