using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 12)]
    public class WeightItem : EnumItemBase<WeightModel>
    {
        public WeightItem(WeightModel model) : base(model)
        {
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public WeightItem()
            : this(new WeightModel())
        {
        }

        protected override string OnMakeFilledText(WeightModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Peso"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Peso"; }
        }
    }
}
