using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 18)]
    public class BloodPressureItem : EnumItemBase<BloodPressureModel>
    {
        public BloodPressureItem(BloodPressureModel model) : base(model)
        {
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public BloodPressureItem()
            : this(new BloodPressureModel())
        {
        }

        protected override string OnMakeFilledText(BloodPressureModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Pressão Arterial"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Pressão Arterial"; }
        }
    }
}
