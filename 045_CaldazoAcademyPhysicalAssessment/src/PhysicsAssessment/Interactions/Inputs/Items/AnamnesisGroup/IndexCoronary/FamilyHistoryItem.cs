/*
 * Supplies the family history entry of the coronary index group. Filled, it shows the model's
 * Description under the title "Histórico Familiar"; empty, it shows a prompt to register it.
 */
#region namespaces

using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Models;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 10)]
    public class FamilyHistoryItem : EnumItemBase<FamilyHistoryModel>
    {
        public FamilyHistoryItem(FamilyHistoryModel model) : base(model)
        {
            // A model that is no longer new counts as filled even if its Description is blank.
            IsEmpty = model.ModelState == ModelStates.New;
        }

        public FamilyHistoryItem()
            : this(new FamilyHistoryModel())
        {
        }

        /// <summary>
        /// The text comes straight from Description, with no unit or prefix added.
        /// </summary>
        protected override string OnMakeFilledText(FamilyHistoryModel model)
        {
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Histórico Familiar"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Histórico Familiar"; }
        }
    }
}
