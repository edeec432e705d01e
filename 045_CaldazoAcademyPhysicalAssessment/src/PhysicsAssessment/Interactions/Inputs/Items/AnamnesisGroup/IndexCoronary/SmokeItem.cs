/*
 * Supplies the smoking entry of the coronary index group. It shows the model's Description under a
 * fixed title once filled, and a prompt to register smoking while the model is still new.
 */
#region namespaces

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 13)]
    public class SmokeItem : EnumItemBase<SmokeModel>
    {
        public SmokeItem(SmokeModel model) : base(model)
        {
            // Emptiness follows the model state alone, so a saved model with a blank Description
            // still uses the filled text.
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public SmokeItem()
            : this(new SmokeModel())
        {
        }

        /// <summary>
        /// Description is shown as-is, with no unit added.
        /// </summary>
        protected override string OnMakeFilledText(SmokeModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Fumo ou Tabagismo"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Fumo ou Tabagismo"; }
        }
    }
}
