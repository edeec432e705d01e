namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Dialogs;
    using Caldazo.Academy.Lib.Sections.Inputs;
    using Caldazo.Academy.Lib.Sections.SubSections;

    using Bridevan.Biblioteca.DatabaseLib.Util;

    /// <summary>
    /// Regras do desconto held in Row: each rule is a set of conditions built in
    /// DiscountRuleInputControl, shown by its friendly text.
    /// </summary>
    public class DiscountRuleSubTableControl : SubTableControl
    {
        private IContainer components;

        public DiscountRuleSubTableControl()
        {
            this.InitializeComponent();

            // In the designer no columns are added.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.AddColumnField("RULE_STRING_FRIENDLY", "Regra", 600);
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no parent row the table is left as it is rather than emptied.
            if (row != null)
            {
                // Filter comes first here, then the discount ID.
                this.FillTable(DiscountRule.SelectToGridView(filter, DataConvert.ToInt64(row["ID"], 0L)));
            }
        }

        protected override void OnInsertRecord()
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                var discountRuleInputControl = new DiscountRuleInputControl
                {
                    InputRole = InputControl.InputRoles.Insert,
                    DiscountId = DataConvert.ToInt64(this.Row["ID"], 0L)
                };

                dlg.Text = "Inserir nova regra";
                dlg.Description = "Monte as condições que o desconto exige.";
                dlg.InnerControl = discountRuleInputControl;
                // Clearing these keeps Enter and Esc from closing the dialog while conditions are
                // being built. Only the inner control's own actions end it.
                dlg.AcceptButton = null;
                dlg.CancelButton = null;
                dlg.ShowDialog(this);
            }

            // The dialog result is not checked, so the table reloads after either outcome.
            this.RefreshTable();
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                var discountRuleInputControl = new DiscountRuleInputControl
                {
                    InputRole = InputControl.InputRoles.Edit,
                    DiscountId = DataConvert.ToInt64(this.Row["ID"], 0L),
                    InputDataRow = row
                };

                dlg.Text = "Alterar regra";
                dlg.Description = "Altere as condições que o desconto exige.";
                dlg.InnerControl = discountRuleInputControl;
                // As on insert, Enter and Esc must not close the dialog mid-edit.
                dlg.AcceptButton = null;
                dlg.CancelButton = null;
                dlg.ShowDialog(this);
            }

            // Reloads after both saving and cancelling.
            this.RefreshTable();
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover as regras selecionadas?", Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Declining deletes nothing and returns an empty array.
                return new DataRow[0];
            }

            // Rules are deleted one at a time. If a Delete throws, the ones before it stay
            // deleted.
            foreach (var row in rows)
            {
                new DiscountRule(DataConvert.ToInt64(row["ID"], 0L)).Delete();
            }

            return rows;
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
