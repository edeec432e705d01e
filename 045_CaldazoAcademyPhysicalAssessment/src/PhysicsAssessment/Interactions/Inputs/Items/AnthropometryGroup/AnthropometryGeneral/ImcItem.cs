/*
 * Shows the body-mass index of an ImcModel under "Massa e Estatura", formatted as a number.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral
{
  [ItemCategory("Massa e Estatura", 2)]
  public class ImcItem : EnumItemBase<ImcModel>
  {
    public ImcItem(ImcModel model)
      : base(model)
    {
      // Set to filled whatever the model holds, even when Imc is zero, so EmptyText is not chosen
      // here.
      base.IsEmpty = false;
    }

    public ImcItem()
      : this(new ImcModel())
    {
    }

    protected override string OnMakeFilledText(ImcModel model)
    {
      // The "n" format adds group separators and the culture's default decimals. For example,
      // 23.456 becomes 23.46 under en-US.
      return model.Imc.ToString("n");
    }

    protected override string FilledTitleText
    {
      get { return "Imc"; }
    }

    protected override string EmptyText
    {
      get { return "Novo Imc"; }
    }
  }
}
