/*
 * A paper-style interaction queue for cloning expenses, with one item kind: an
 * ExpenseMainEditor/ExpenseMainItem pair registered under "ExpenseMainModels". Loading a model, or
 * committing the selected item successfully, rebuilds the item list and then marks every
 * ExpenseMainItem visible. When LoadModels gets no models, a new ExpenseModel is loaded instead.
 * HasValidModel reports whether a model has any expense main that can be saved.
 */
using Caldazo.Academy.Lib.Models.Finances;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Queues;
using FinancesPlugin.Interactions.Editors;
using FinancesPlugin.Interactions.Items;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FinancesPlugin.Interactions.Inputs
{
    public class CloneExpensesInputControl : PaperInteractionQueue
    {
        private System.ComponentModel.IContainer components;

        public CloneExpensesInputControl() : base()
        {
            InitializeComponent();
            // Deleted items stay in the queue instead of being dropped automatically.
            AutoRemoveDeletedItems = false;
        }

        protected override void ConfigItems()
        {
            AddItem<ExpenseMainEditor, ExpenseMainItem>("ExpenseMainModels");
        }

        public override void LoadModels(object[] models = null)
        {
            // A null array falls back to a new ExpenseModel, so the queue still has a model to
            // edit.
            if (models != null) base.LoadModels(models);
            else LoadModel(new ExpenseModel());
        }

        public override bool CommitSelectedItem()
        {
            var result = base.CommitSelectedItem();

            // The refresh runs only after a successful commit; a failed commit leaves the list as
            // it was and its false result is passed back.
            if (result)
            {
                UpdateModelItems();
                UpdateVisibleItems();
            }

            return result;
        }

        public override void LoadModel(object model)
        {
            base.LoadModel(model);

            UpdateModelItems();
            UpdateVisibleItems();
        }

        /// <summary>
        /// Rebuilds the item list of the queue.
        /// </summary>
        /// <returns>Always true.</returns>
        public bool UpdateModelItems()
        {
            // The snapshot must be taken before Clear, or the items would be lost; they are
            // re-added in their original order.
            var itemList = Items.ToList();
            Items.Clear();
            Items.AddRange(itemList);
            return true;
        }

        public override void UpdateVisibleItems()
        {
            // The exact type comparison means subclasses of ExpenseMainItem are not matched.
            var itemList = Items.Where(item => item.GetType() == typeof(ExpenseMainItem)).ToList();
            foreach (var item in itemList)
            {
                item.Visible = true;
            }
        }

        public bool HasValidModel(ExpenseModel model)
        {
            // Returns false if there aren't any saveable expense mains.
            return model.ExpenseMainModels.Any(x => x.ModelState == Caldazo.Interaction.Lib.Interaction.Models.ModelStates.Edit && !x.IsDeleted);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
