using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Util;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    /// <summary>
    /// Result of the coronary index: the sum of the seven risk factors and the age, with its risk
    /// label. It has no editor; the anamnesis queue shows it once every factor is filled in.
    /// </summary>
    [ItemCategory("Índice Coronariano", 20)]
    public class ResultItem : EnumItemBase<PhysicalAssessmentModel>
    {
        public ResultItem(PhysicalAssessmentModel model) : base(model)
        {
            IsEmpty = false;
        }

        public ResultItem()
            : this(new PhysicalAssessmentModel())
        {
        }

        protected override string OnMakeFilledText(PhysicalAssessmentModel model)
        {
            var value = PhysicalAssessmentCalc.GetIndexCoronaryValue(model);
            return value + " - " + PhysicalAssessmentCalc.GetIndexCoronaryValueString(value);
        }

        protected override string FilledTitleText
        {
            get { return "Resultado do Índice Coronariano"; }
        }

        protected override string EmptyText
        {
            get { return "Resultado do Índice Coronariano"; }
        }
    }
}
