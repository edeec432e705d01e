/*
 * Shows an IndexCoronaryOldModel as an entry in the index-coronary category, supplying a filled
 * title, an empty-state prompt and a filled text taken from the model's Description.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using ControlsLib;
using static System.EnumExtensions;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnamnesisGroup.IndexCoronary
{
    [ItemCategory("Índice Coronariano", 1)]
    public class IndexCoronaryItem : EnumItemBase<IndexCoronaryOldModel>
    {
        /// <summary>
        /// A model whose state is New is shown as an empty placeholder rather than a saved
        /// entry.
        /// </summary>
        public IndexCoronaryItem(IndexCoronaryOldModel model) : base(model)
        {
            IsEmpty = model.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        /// <summary>
        /// Builds the item around a freshly created model, so the same state check from the main
        /// constructor decides IsEmpty.
        /// </summary>
        public IndexCoronaryItem() : this(new IndexCoronaryOldModel()) { }

        protected override string OnMakeFilledText(IndexCoronaryOldModel model)
        {
            // Only Description feeds the filled text; the model's other fields do not appear in
            // the entry.
            return Convert.ToString(model.Description);
        }

        protected override string FilledTitleText
        {
            get { return "Teste de Índice Coronariano"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Teste de Índice Coronariano"; }
        }
    }
}
