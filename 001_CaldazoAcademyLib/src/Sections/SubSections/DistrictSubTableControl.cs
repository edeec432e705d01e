/*
 * Lists districts in a sub-table and lets the user insert, change and remove them. Insert and
 * change open a modal DlgFastInputControlContainer holding a DistrictInputControl, then reload the
 * whole list with an empty filter. Removal goes through the PermissionManager. RemoveDistrict
 * records the rows it actually deleted in _rowsToRemove, and OnRemoveRecord returns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class DistrictSubTableControl : SubTableControl
    {
        /// <summary>
        /// Holds the rows actually deleted during the last removal. It is empty when permission is
        /// denied or the user declines.
        /// </summary>
        private DataRow[] _rowsToRemove;

        private System.ComponentModel.IContainer components;

        public DistrictSubTableControl()
        {
            InitializeComponent();

            AddColumn("DESCRIPTION", "Nome", null, 609);
            
            // These run after InitializeComponent, so they override its IsRemoveVisible = false.
            IsChangeVisible = true;
            IsRemoveVisible = true;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            FillTable(District.SelectToGridView(filter));
        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer wnd = new DlgFastInputControlContainer())
            {
                wnd.Text = "Inserir um novo bairro...";
                wnd.Description = "Os campos em negrito são de preenchimento obrigatório.";

                DistrictInputControl input = new DistrictInputControl();
                input.InputRole = DistrictInputControl.InputRoles.Insert;

                wnd.InnerControl = input;

                wnd.ShowDialog(this);
            }

            // Reloads after the dialog closes, whatever its result.
            OnRefreshTableRequest(string.Empty, null);
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer wnd = new DlgFastInputControlContainer())
            {
                wnd.Text = "Alterar bairro...";
                wnd.Description = "Os campos em negrito são de preenchimento obrigatório.";

                DistrictInputControl input = new DistrictInputControl();
                input.InputRole = DistrictInputControl.InputRoles.Edit;
                // Prefills the editor from the second column of the row returned by
                // GetSelectedRow(), not from the row argument.
                input.DistrictText = GetSelectedRow().ItemArray[1].ToString();

                wnd.InnerControl = input;

                wnd.ShowDialog(this);
            }

            // OnRefreshTableRequest ignores the row argument, so this reloads the full list.
            OnRefreshTableRequest(string.Empty, row);
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // If permission is denied, RemoveDistrict does not run and no row is removed.
            _rowsToRemove = new DataRow[0];
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveDistrict(rows));
            return _rowsToRemove;
        }

        [PermissionRequired("Secretaria\\Bairros\\Remover")]
        public void RemoveDistrict(DataRow[] rows)
        {
            // Rows are deleted one at a time. A failed delete shows a warning and the loop goes
            // on, so with three rows where the second fails, the first and third are reported.
            if (MessageBox.Show(this, "Deseja remover os bairros selecionados?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> listRowsDeleted = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);

                    District category = new District(id);
                    try
                    {
                        category.Delete();

                        listRowsDeleted.Add(row);

                        // Reassigned after each row, so the field always holds the rows deleted so
                        // far.
                        _rowsToRemove = listRowsDeleted.ToArray();
                    }
                    catch
                    {
                        MessageBox.Show(this, string.Format("O bairro não pode ser removido."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The failed row is left out, and any exception from Delete is caught here
                        // rather than passed on.
                        _rowsToRemove = listRowsDeleted.ToArray();
                    }
                }
            }
            else
            {
                _rowsToRemove = new DataRow[0];
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The IsRemoveVisible = false set here is later overridden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DistrictSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsRemoveVisible = false;
            this.Name = "DistrictSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
