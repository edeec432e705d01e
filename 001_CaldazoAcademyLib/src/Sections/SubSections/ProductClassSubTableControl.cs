/*
 * A pick list of product classes, filled from ProductClass.SelectToGridView for the current filter
 * and shown in one description column. Double-clicking or activating a row sets the hosting form's
 * DialogResult to OK, so a caller that opens it inside a dialog can read SelectedProductClassId
 * once the dialog closes. Insert and change open a ProductClassInputControl inside a fast-input
 * dialog and reload the table when the dialog returns.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    /// <summary>
    /// Bundles the parent row and filter for an asynchronous load, as read by AsyncLoadData in the
    /// product-link control through Filter and Row["id"].
    /// </summary>
    public class AsyncFillTableObject
    {
        public DataRow Row { get; set; }
        public object Data { get; set; }
        public string Filter { get; set; }
    }
    public class ProductClassSubTableControl : SubTableControl
    {
        private IContainer components;

        /// <summary>
        /// Reads the id column of the selected row through DataConvert with 0 as fallback; 0 also
        /// comes back when no row is selected, so callers treat only values above zero as a real
        /// choice.
        /// </summary>
        public long SelectedProductClassId
        {
            get
            {
                DataRow row = GetSelectedRow();
                if (row != null)
                    return DataConvert.ToInt64(row["id"], 0);
                return 0;
            }
        }
        
        public ProductClassSubTableControl()
        {
            InitializeComponent();
            AddColumn("DESCRIPTION", "Descrição", null, 400);
            dlvTable.DoubleClick += dlvTable_DoubleClick;
        }

        private void dlvTable_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = GetSelectedRow();
            if (row != null)
                ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Skips the database query while the control is shown in the Windows Forms designer, where
        /// LicenseManager reports design time.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            FillTable(ProductClass.SelectToGridView(filter));
        }

        protected override void OnItemActivate(object sender, EventArgs e)
        {
            DataRow row = GetSelectedRow();
            if (row != null)
                ParentForm.DialogResult = DialogResult.OK;
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = string.Format("Inserir uma nova classe de produtos");
                dlg.Description = "Informe o nome da nova classe de produtos";
                ProductClassInputControl p = new ProductClassInputControl();
                p.InputRole = InputControl.InputRoles.Edit;
                p.InputDataRow = row;
                dlg.InnerControl = p;
                dlg.ShowDialog(this);
                p.SectionOwner = this;
                RefreshTable();
            }
        }

        /// <summary>
        /// Opens the input control in insert mode with no row and reloads the list afterwards,
        /// whatever the dialog result.
        /// </summary>
        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = string.Format("Inserir uma nova classe de produtos");
                dlg.Description = "Informe o nome da nova classe de produtos";
                ProductClassInputControl p = new ProductClassInputControl();
                p.InputRole = InputControl.InputRoles.Insert;
                dlg.InnerControl = p;
                dlg.ShowDialog(this);
                p.SectionOwner = this;
                RefreshTable();
            }
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
