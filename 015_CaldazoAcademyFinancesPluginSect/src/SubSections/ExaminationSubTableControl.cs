/*
 * Lists a pupil's examinations and colours each item by how near its expiry is. The data is loaded
 * asynchronously through RelPupilExamination.SelectToGridView for the bound row's id. Insert and
 * remove run through PermissionManager.Evaluate, which calls the public methods marked with
 * PermissionRequired. Insert opens a dialog and then refreshes the table. Remove asks for
 * confirmation, deletes the records one by one and passes back only the rows it deleted. On load
 * the control subscribes to the owner section's refresh event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    public partial class ExaminationSubTableControl : SubTableControl
    {
        /// <summary>
        /// Shared between OnRemoveRecord and RemovePupilExamination, because the removal runs
        /// inside a lambda given to Evaluate and cannot return its rows directly.
        /// </summary>
        private DataRow[] _rowsToRemove;

        public ExaminationSubTableControl()
        {
            InitializeComponent();

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                AddColumn("NAME", "Nome", null, 209);
                AddColumn("EXAMINATION_DATE", "Data do Exame", "{0:dd/MM/yyyy}", 200);
                AddColumn("EXPIRATION_DATE", "Validade", "{0:dd/MM/yyyy}", 200);

                IsChangeVisible = false;
                changeRemove();
            }
        }

        private void SchemeSubTableControl_OnSchemeSubTableRefreshTable(object sender, EventArgs e)
        {
            RefreshTable();
        }

        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            // When a DataRow has no exact match for a column name, its lookup ignores case, so
            // "id" finds the ID column.
            return RelPupilExamination.SelectToGridView(sysncObject.Filter,
                                                        DataConvert.ToInt64(sysncObject.Row["id"], 0));
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            OnAsyncRefreshTableRequest(filter, row);
        }

        protected override void OnInsertRecord()
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPupilExamination());
        }

        [PermissionRequired("Secretaria\\Alunos\\Exames\\Inserir", Modules = "SECRETARIA2;SECRETARIA3")]
        public void InsertPupilExamination()
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Exame...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";

                // The pupil id comes from the bound row's ID, so Row must be set before an insert.
                var inputCtrl = new RelPupilExaminationInputControl()
                {
                    InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Insert,
                    PupilId = Convert.ToInt64(Row["ID"])
                };
                dlg.InnerControl = inputCtrl;
                dlg.ShowDialog(this);

                // The table refreshes after the dialog closes, whatever the result, so a cancelled
                // insert still reloads it.
                RefreshTable();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // Returns what RemovePupilExamination left in _rowsToRemove, which stays empty when it
            // does not run.
            _rowsToRemove = new DataRow[0];
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemovePupilExamination(rows));
            return _rowsToRemove;
        }

        [PermissionRequired("Secretaria\\Alunos\\Exames\\Remover")]
        public void RemovePupilExamination(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover os exames selecionados do aluno?", Application.ProductName,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Each successful delete is added to the list. After every row, whether it
                // succeeded or failed, _rowsToRemove is replaced by a snapshot of the list.
                // Example: with three rows where the second fails, one warning is shown and rows
                // one and three are returned.
                var removedRows = new List<DataRow>();
                foreach (DataRow row in rows)
                {
                    var id = Convert.ToInt64(row["ID"]);
                    var rel = new RelPupilExamination(id);
                    try
                    {
                        rel.Delete();
                        removedRows.Add(row);
                        _rowsToRemove = removedRows.ToArray();
                    }
                    catch
                    {
                        // A failed delete shows a warning and the loop moves on to the next row.
                        MessageBox.Show(this,
                                        string.Format("O exame não pode ser removido."), Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        _rowsToRemove = removedRows.ToArray();
                    }
                }
            }
            else
            {
                // Declining the confirmation leaves the result empty, so no row leaves the grid.
                _rowsToRemove = new DataRow[0];
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // Days is a whole number truncated toward zero, so 5 or more days shows green, 0 to 4
            // shows yellow and a negative value shows red. Example: an expiry 4 days 20 hours away
            // gives Days 4, which is yellow. An expiry 10 hours past gives Days 0, which is still
            // yellow.
            var expiration = Convert.ToDateTime(row["EXPIRATION_DATE"]);
            var diff = expiration.Subtract(DateTime.Now);
            if (diff.Days >= 5)
            {
                item.BackColor = Color.FromArgb(215, 255, 215);
            }
            else if (diff.Days < 5 && diff.Days >= 0)
            {
                item.BackColor = Color.FromArgb(255, 255, 200);
            }
            else if (diff.Days < 0)
            {
                item.BackColor = Color.FromArgb(255, 215, 215);
            }
        }

        /// <summary>
        /// The owner must be a PupilSectionControl or the cast throws. Once subscribed, the owner's
        /// refresh event reloads this table.
        /// </summary>
        private void SchemeSubTableControlLoad(object sender, EventArgs e)
        {
            ((PupilSectionControl) SectionOwner).OnSchemeSubTableRefreshTable +=
                SchemeSubTableControl_OnSchemeSubTableRefreshTable;
        }
    }
}
