/*
 * Sub-table listing the examinations linked to one activity, the parent row held in Row, with
 * their days-to-block setting. Insert and remove go through PermissionManager.Evaluate, which
 * calls public methods tagged with PermissionRequired paths. Edit calls UpdateActivityExamination
 * directly. Removal passes its result back through the _rowsToRemove field, because the lambda
 * given to Evaluate cannot return a value. OnItemFill replaces the special day counts 0 and 9999
 * with descriptive text.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Dialogs;
    using Caldazo.Academy.Lib.Sections.SubSections;
    using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
    using Caldazo.Academy.Lib.Sections.Inputs;

    using Bridevan.Biblioteca.DatabaseLib.Util;
    using Caldazo.Academy.Lib.AccessProfilePermissions;
    using Caldazo.Academy.Lib.Util;
    using TalnoZa.Patterns;

    public class RelActivityExaminationSubTableControl : SubTableControl
    {
        #region Fields

        /// <summary>
        /// Holds the rows the base table should drop after a removal. It is reset on every
        /// OnRemoveRecord call and filled by RemoveActivityExamination.
        /// </summary>
        private DataRow[] _rowsToRemove;

        private IContainer components;

        #endregion
        #region Public Methods and Operators

        public RelActivityExaminationSubTableControl()
        {
            this.InitializeComponent();

            // Skips column setup when the control is hosted in the Visual Studio designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.AddColumn("NAME", "Nome", null, 209);
            this.AddColumn("DAYS_TO_BLOCK", "Dias para bloqueio", null, 209);

            this.IsChangeVisible = false;
            changeRemove();
        }

        /// <summary>
        /// Loads the relations for the parent activity's id, or 0 when it is missing or null.
        /// </summary>
        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            return RelActivityExamination.SelectToGridView(
                sysncObject.Filter, 
                DataConvert.ToInt64(sysncObject.Row["id"], 0));
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            this.OnAsyncRefreshTableRequest(filter, row);
        }

        /// <summary>
        /// The insert runs inside PermissionManager.Evaluate. The method it calls carries the
        /// "Inserir" permission path.
        /// </summary>
        protected override void OnInsertRecord()
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate
                (() => this.InsertActivityExamination());
        }

        [PermissionRequired("Secretaria\\Atividades\\Exames\\Inserir")]
        public void InsertActivityExamination()
        {
            // The insert dialog opens only when Examination.IsRelationActivityInsertable reports
            // there is something to link. Otherwise a message says no unlinked examinations
            // remain.
            if (Examination.IsRelationActivityInsertable())
            {
                using (var dlg = new DlgFastInputControlContainer())
                {
                    dlg.Text = "Inserir Exame...";
                    dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";
                    // Convert.ToInt64 throws if the parent row's "ID" is DBNull, so the control
                    // must have a parent activity row before an insert.
                    var inputControl = new RelActivityExaminationInputControl
                    {
                        InputRole = InputControl.InputRoles.Insert,
                        ActivityId = Convert.ToInt64(Row["ID"])
                    };
                    dlg.InnerControl = inputControl;
                    dlg.ShowDialog(this);
                    RefreshTable();
                }
            }else
            {
                MessageBox.Show("Não existem exames não associados com essa atividade.");
            }
        }

        /// <summary>
        /// The row edited is the one currently selected in the list, looked up again through
        /// GetSelectedRow. When nothing is selected, a warning is shown and no dialog opens.
        /// </summary>
        public void UpdateActivityExamination(DataRow examinationRow)
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar Exame...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";
                var teacherRow = GetSelectedRow();

                if (teacherRow == null)
                {
                    MessageBox.Show(
                        "Não há nenhum registro selecionado para edição",
                        "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                var inputControl = new RelActivityExaminationInputControl
                {
                    InputRole = InputControl.InputRoles.Edit,
                    InputDataRow = teacherRow,
                    ActivityId = Convert.ToInt64(Row["ID"])
                };

                dlg.InnerControl = inputControl;
                dlg.ShowDialog(this);

                // Reloads after the dialog closes, whether or not anything was saved.
                RefreshTable();
            }
        }

        #endregion

        #region Methods

        protected override void OnChangeRecord(DataRow row)
        {
            this.UpdateActivityExamination(row);
        }
    
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // The field starts empty so that, if Evaluate does not run RemoveActivityExamination
            // or the user answers No, the base class removes no rows.
            this._rowsToRemove = new DataRow[0];
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                () => this.RemoveActivityExamination(rows));

            return this._rowsToRemove;
        }
        [PermissionRequired("Secretaria\\Atividades\\Exames\\Remover")]
        public void RemoveActivityExamination(DataRow[] rows)
        {
            // Removal happens only after a Yes/No confirmation, and every other answer leaves the
            // field empty.
            if (MessageBox.Show(
                this, 
                "Deseja remover os exames selecionados da atividade ?", 
                Application.ProductName, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                var allowRemove = new List<DataRow>();

                foreach (var dataRow in rows)
                {
                    // Each relation is deleted on its own, so one failure does not stop the loop
                    // from trying the rows after it.
                    var idActivityExamination = Convert.ToInt64(dataRow["ID"]);
                    var relActivityExamination = new RelActivityExamination(idActivityExamination);
                    try
                    {
                        relActivityExamination.Delete();

                        allowRemove.Add(dataRow);

                        // After each successful delete, the returned array is rebuilt from the
                        // list of rows deleted so far.
                        _rowsToRemove = allowRemove.ToArray();
                    }
                    catch
                    {
                        // A delete that throws is reported to the user, and its row is not added
                        // to the deleted list.
                        MessageBox.Show(
                            this,
                            string.Format("O exame não pode ser removido."),
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);

                        _rowsToRemove = new DataRow[0];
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
            
            // The value 9999 is displayed as "no blocking" and 0 as "block on the expiry day". Any
            // other count, for example 15, keeps the number the base class already put into
            // sub-item 1.
            if (DataConvert.ToInt16(row["DAYS_TO_BLOCK"], 0) == 9999)
            {
                item.SubItems[1].Text= "Não bloquear.";
            }

            if (DataConvert.ToInt16(row["DAYS_TO_BLOCK"], 0) == 0)
            {
                item.SubItems[1].Text = "Bloqueio no dia da expiração.";
            }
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
            this.SuspendLayout();
            // 
            // ExaminationSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ExaminationSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
