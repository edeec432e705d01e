/*
 * Lists the pupils assigned to the personal trainer selected in the owning section and lets the
 * user add or remove assignments. The parent row's ID is the trainer id, used to query
 * RelPersonalTrainerPupil rows and to preset the input control on insert. Insert and remove each
 * go through PermissionManager to a public method marked with a PermissionRequired path. The
 * removal method reports its result through _rowsToRemove, which OnRemoveRecord reads after the
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PersonalTrainerPlugin.Sections.Inputs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace PersonalTrainerPlugin.Sections.SubSections
{    
    public class RelPersonalTrainerPupilSubTableControl : SubTableControl
    {
        /// <summary>
        /// Filled by RemovePupilExamination with the rows whose Delete succeeded.
        /// </summary>
        private DataRow[] _rowsToRemove;
        private IContainer components;

        #region Constructors

        public RelPersonalTrainerPupilSubTableControl()
        {
            InitializeComponent();

            // The forms designer runs this constructor at design time, so column setup,
            // IsChangeVisible and changeRemove are applied only at run time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                AddColumn("pupil_CODE", "Código", null, 100);
                AddColumn("pupil_name", "Nome", null, 400);
                IsChangeVisible = false;
                changeRemove();
            }
        }

        #endregion Constructors

        #region Eventhandling

        private void SchemeSubTableControl_OnSchemeSubTableRefreshTable(object sender, EventArgs e)
        {
            RefreshTable();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The row's ID is the personal trainer id; with no parent row nothing is loaded and the
        /// grid keeps its contents.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                long personalTrainerId = Convert.ToInt64(row["ID"]);

                FillTable(RelPersonalTrainerPupil.SelectToGridView(filter, personalTrainerId));
            }
        }

        protected override void OnInsertRecord()
        {
            PermissionManager.Instance.Evaluate(() => InsertPupilExamination());
        }

        /// <summary>
        /// Insertion is gated by this permission path; OnInsertRecord runs it through PermissionManager.
        /// </summary>
        [PermissionRequired("Personal Trainer\\Alunos\\Inserir")]
        public void InsertPupilExamination()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Aluno...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";
                RelPersonalTrainerPupilInputControl pupilPacketsInputControl = new RelPersonalTrainerPupilInputControl();
                pupilPacketsInputControl.InputRole = InputControl.InputRoles.Insert;
                // The trainer id comes from the base class's Row, so the new assignment is created
                // under the trainer whose pupils are listed.
                pupilPacketsInputControl.PersonalTrainerId = Convert.ToInt64(Row["ID"]);
                dlg.InnerControl = pupilPacketsInputControl;
                dlg.ShowDialog(this);

                // Runs whatever the dialog returned, so cancelling also reloads the grid.
                RefreshTable();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // Removal runs through PermissionManager so the Remover permission is evaluated. If
            // the call does not run, no row is removed.
            _rowsToRemove = new DataRow[0];
            PermissionManager.Instance.Evaluate(() => RemovePupilExamination(rows));           
            return _rowsToRemove;
        }

        [PermissionRequired("Personal Trainer\\Alunos\\Remover")]
        public void RemovePupilExamination(DataRow[] rows)
        {
            // Declining leaves nothing deleted; confirming processes every selected row.
            if (MessageBox.Show(this, "Deseja remover os exames selecionados do aluno?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> removedRows = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);
                    var sportsRelPupilScheme = new RelPersonalTrainerPupil(id);
                    // A failed delete shows one warning and the loop moves on, so the result holds
                    // only the deleted rows; for rows A, B and C with B failing, the result is A
                    // and C.
                    try
                    {
                        sportsRelPupilScheme.Delete();
                        removedRows.Add(row);
                        // Rebuilt after each row so the field is up to date whichever row comes
                        // last.
                        _rowsToRemove = removedRows.ToArray();
                    }
                    catch
                    {
                        MessageBox.Show(this, string.Format("O exame não pode ser removido."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _rowsToRemove = removedRows.ToArray();        
                    }
                }
            }
            else
            {
                // Declining returns an empty array; neither branch of this method reloads the
                // grid.
                _rowsToRemove = new DataRow[0];
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {

        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes components only for an explicit dispose, then always hands over to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the scaling and the control Name; the columns are added by the constructor at
        /// run time.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // RelPersonalTrainerPupilSubTableControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "ExaminationSubTableControl";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
