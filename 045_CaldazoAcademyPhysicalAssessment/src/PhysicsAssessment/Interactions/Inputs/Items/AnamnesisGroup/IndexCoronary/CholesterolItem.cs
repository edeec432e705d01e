using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 14)]
    public class CholesterolItem : EnumItemBase<CholesterolModel>
    {
        public CholesterolItem(CholesterolModel model) : base(model)
        {
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public CholesterolItem()
            : this(new CholesterolModel())
        {
        }

        protected override string OnMakeFilledText(CholesterolModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Colesterol"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Colesterol"; }
        }
    }
}
