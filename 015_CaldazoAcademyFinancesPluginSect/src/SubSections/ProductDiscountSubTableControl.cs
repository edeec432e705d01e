/*
 * Sub-table of discounts for one product, the parent row held in Row. Rows are loaded
 * asynchronously by the parent product's id. The insert, edit and remove hooks open
 * DiscountInputControl dialogs or delete Discount records, and each one then reloads the list. A
 * toolbar button opens the rules of the selected discount in a nested sub-table dialog. Every
 * operation reads the parent row's "id" and "description", so a parent row must be set before the
 * table is used.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Caldazo.Academy.FinancesPlugin.Properties;
    using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
    using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Dialogs;
    using Caldazo.Academy.Lib.Sections.SubSections;

    using Bridevan.Biblioteca.DatabaseLib.Util;

    public class ProductDiscountSubTableControl : SubTableControl
    {
        #region Fields

        private IContainer components;

        #endregion

        #region Public Properties

        public long ProductId { get; set; }

        #endregion

        #region Public Methods and Operators

        public ProductDiscountSubTableControl()
        {
            this.InitializeComponent();

            // In the Visual Studio designer the constructor stops here, so design-time hosting
            // never adds columns or toolbar items.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.AddColumnField("DESCRIPTION", "Descrição", 360);


            // The discount is shown with three decimals and a percent sign, for example 12.5
            // becomes "12.500%". The final value uses two decimals.
            this.AddColumnField("DISCOUNT_VALUE", "Desconto", "{0:N3}%", 120);
            this.AddColumnField("FINAL_VALUE", "Valor", "{0:N2}", 120);

            var tsButton = new ToolStripButton("Regras do desconto");

            tsButton.Click += this.tsDiscountRulesButton_Click;

            // Indexes 1 to 3 place separator, button, separator right after the toolbar's first
            // existing item, so the base toolbar must already hold at least one item.
            this.tsSubTable.Items.Insert(1, new ToolStripSeparator());
            this.tsSubTable.Items.Insert(2, tsButton);
            this.tsSubTable.Items.Insert(3, new ToolStripSeparator());
        }

        /// <summary>
        /// Opens the rules of the selected discount. The selected discount row, not the parent
        /// product row, becomes the inner control's Row, and its description is used in the dialog
        /// title. Nothing happens when no row is selected.
        /// </summary>
        private void tsDiscountRulesButton_Click(object sender, EventArgs e)
        {
            var discountRow = this.GetSelectedRow();
            if (discountRow != null)
            {
                using (var dlg = new DlgSubTableContainer())
                {
                    dlg.SetMode(DlgSubTableContainer.EnumMode.Edit);

                    var discountRuleSubTableControl = new DiscountRuleSubTableControl();

                    dlg.InnerControl = discountRuleSubTableControl;

                    discountRuleSubTableControl.Row = discountRow;

                    dlg.Text = string.Format("Regras para o desconto {0}", discountRow["description"]);

                    dlg.ShowDialog(this);
                }
            }

            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Without a parent product row there is nothing to filter by, so the refresh is skipped.
        /// AsyncLoadData would otherwise index a null row.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                this.OnAsyncRefreshTableRequest(filter, row);
            }
        }

        /// <summary>
        /// The direct (long) cast needs the parent "id" value to be a boxed long. A DBNull or other
        /// numeric type would throw here, unlike the DataConvert calls elsewhere in this class.
        /// </summary>
        protected override object AsyncLoadData(Lib.Sections.SubSections.AsyncFillTableObject sysncObject)
        {
            return Discount.SelectToGridView(sysncObject.Filter, (long)sysncObject.Row["id"]);
        }

        protected override void OnInsertRecord()
        {
            using (var dlgFastInputControlContainer = new DlgFastInputControlContainer())
            {
                var discountInputControl = new DiscountInputControl
                                               {
                                                   InputRole =
                                                       Lib.Sections.Inputs.InputControl.InputRoles.Insert
                                               };
                // The new discount is tied to the parent product, with an empty string and 0 as
                // fallbacks when its description or id is missing.
                discountInputControl.SetProduct(
                    DataConvert.ToString(this.Row["description"], string.Empty), 
                    DataConvert.ToInt64(this.Row["id"], 0L));

                dlgFastInputControlContainer.Text = "Inserir novo desconto";
                dlgFastInputControlContainer.Description =
                    "Aqui você pode inserir uma novo tipo de desconto para o produto.";

                dlgFastInputControlContainer.InnerControl = discountInputControl;

                // With AcceptButton and CancelButton cleared, Enter and Escape no longer close the
                // dialog through the form's default buttons, so closing is left to the inner input
                // control.
                dlgFastInputControlContainer.AcceptButton = null;

                dlgFastInputControlContainer.CancelButton = null;

                dlgFastInputControlContainer.ShowDialog();
            }

            // The table is reloaded whatever the dialog result, so a save made inside the dialog
            // shows up.
            this.RefreshTable();
        }
        protected override void OnChangeRecord(DataRow row)
        {
            using (var dlgFastInputControlContainer = new DlgFastInputControlContainer())
            {
                var discountInputControl = new DiscountInputControl()
                                               {
                                                   InputRole =
                                                       Lib.Sections.Inputs.InputControl.InputRoles.Edit,
                                                       InputDataRow = row
                                               };
                // The edited row comes from the list, but the product name and id still come from
                // the parent row.
                discountInputControl.SetProduct(
                    DataConvert.ToString(this.Row["description"], string.Empty),
                    DataConvert.ToInt64(this.Row["id"], 0L));

                dlgFastInputControlContainer.Text = "Alterar  desconto";
                dlgFastInputControlContainer.Description =
                    "Aqui você pode alterar o desconto para o produto.";

                dlgFastInputControlContainer.InnerControl = discountInputControl;

                dlgFastInputControlContainer.AcceptButton = null;

                dlgFastInputControlContainer.CancelButton = null;

                dlgFastInputControlContainer.ShowDialog();
            }

            this.RefreshTable();
        }
        /// <summary>
        /// Remove todos os descontos selecionados, atravéz desse método.
        /// </summary>
        /// <param name="rows">Linhas a serem removidas</param>
        /// <returns>Array com as linhas que serão removidas da dataTable</returns>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // Each selected discount is loaded by id, with 0 as the fallback, and deleted one at a
            // time in selection order.
            foreach(var row in rows)
            {
                var discountId = DataConvert.ToInt64(row["id"], 0L);
                var discount = new Discount(discountId);
                discount.Delete();
            }

            this.RefreshTable();

            // Returns every passed row as removed, which tells the base class to drop all of them
            // from its table.
            return rows;
        }
        protected override void OnAddNewRowRequest(DataRow row)
        {
            // Position 0 puts the new row at the top of the list.
            this.dlvTable.InsertRow(row, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required by the Microsoft Visual Designer and cannot be modified.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
