/*
 * Supplies the gender entry of the coronary index group. It shows the model's Description when
 * filled and a registration prompt while the model is still new.
 */
#region namespaces

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 17)]
    public class GenderItem : EnumItemBase<GenderModel>
    {
        public GenderItem(GenderModel model) : base(model)
        {
            // Only the new model state makes the item empty; the Description value plays no part
            // in that check.
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public GenderItem()
            : this(new GenderModel())
        {
        }

        /// <summary>
        /// Description is shown as-is, without a unit or prefix.
        /// </summary>
        protected override string OnMakeFilledText(GenderModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Genero"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Genero"; }
        }
    }
}
