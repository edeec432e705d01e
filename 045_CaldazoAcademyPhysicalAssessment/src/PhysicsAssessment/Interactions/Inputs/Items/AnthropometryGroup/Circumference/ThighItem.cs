/*
 * Shows the thigh circumference of a DoublePartsModel under "Perímetros Corporais", using the text
 * carried by its ThighCircumference part.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference
{
  [ItemCategory("Perímetros Corporais", 36)]
  public class ThighItem : EnumItemBase<DoublePartsModel>
  {
    public ThighItem(DoublePartsModel model)
      : base(model)
    {
      // The item is empty only while Description is null. Any non-null Description makes it
      // filled.
      base.IsEmpty = model.ThighCircumference.Description == null;
    }

    public ThighItem()
      : this(new DoublePartsModel())
    {
    }

    protected override string OnMakeFilledText(DoublePartsModel model)
    {
      // Returned unformatted, unlike the Convert.ToString used by the numeric items.
      return model.ThighCircumference.Description;
    }

    protected override string FilledTitleText
    {
      get { return "Circunferência da Coxa"; }
    }

    protected override string EmptyText
    {
      get { return "Cadastrar Circunferência da Coxa"; }
    }
  }
}
