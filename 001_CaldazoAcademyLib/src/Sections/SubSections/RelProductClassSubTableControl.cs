/*
 * Lists the product classes linked to one product and lets the user add or remove links. Rows load
 * asynchronously: a refresh with a parent row hands filter and row to the async path, and
 * AsyncLoadData queries RelProductClass with that row's id. Adding opens a
 * ProductClassSubTableControl in selector mode, stores a RelProductClass for ProductId and the
 * chosen class, and puts the new row at the top of the list.
 */
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class RelProductClassSubTableControl : SubTableControl
    {
        private System.ComponentModel.IContainer components;

        public long ProductId { get; set; }

        public RelProductClassSubTableControl()
        {
            InitializeComponent();
            btChange.Visible = false;
            AddColumn("DESCRIPTION", "Descrição", null, 400);
        }

        /// <summary>
        /// A refresh without a parent row does nothing here, since the query needs that row's id.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                OnAsyncRefreshTableRequest(filter, row);
            }
        }

        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            // The direct cast to long needs the id column to hold a boxed Int64; any other numeric
            // type or DBNull throws.
            return RelProductClass.SelectToGridView(sysncObject.Filter, (long)sysncObject.Row["id"]);
        }

        protected override void OnInsertRecord()
        {
            using (DlgSubTableContainer dlg = new DlgSubTableContainer())
            {
                dlg.SetMode(DlgSubTableContainer.EnumMode.Selector);
                ProductClassSubTableControl p = new ProductClassSubTableControl();
                dlg.InnerControl = p;
                dlg.Text = string.Format("Classes de produtos e serviços...");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Guards against an OK with no class selected, for which
                    // SelectedProductClassId is 0.
                    if (p.SelectedProductClassId > 0)
                    {
                        RelProductClass r = new RelProductClass();
                        r.ProductClassId = p.SelectedProductClassId;
                        r.ProductId = ProductId;
                        r.Insert();
                        
                        OnAddNewRowRequest(RelProductClass.SelectRow(r.Id));
                    }
                }
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            foreach (DataRow r in rows)
            {
                // Each link is deleted by its id; then the list is reloaded and the same rows are
                // returned as removed.
                new RelProductClass(DataConvert.ToInt64(r["id"], 0)).Delete();
            }
            RefreshTable();
            return rows;
        }

        protected override void OnAddNewRowRequest(DataRow row)
        {
            dlvTable.InsertRow(row, 0);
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
            components = new System.ComponentModel.Container();
        }
    }
}
