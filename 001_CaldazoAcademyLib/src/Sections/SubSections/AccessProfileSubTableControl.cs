/*
 * Shows the access profiles linked to one employee as a one-column grid, and lets the user add or
 * remove those links. Loading uses the base class's asynchronous path: a refresh request that
 * carries a parent row leads to AsyncLoadData, which queries by that row's ID. Insert and remove
 * each run inside PermissionManager.Evaluate as a lambda. The remove method returns nothing, so it
 * reports its result through the shared _removedRows field, which OnRemoveRecord reads back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using TalnoZa.Patterns;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class AccessProfileSubTableControl : SubTableControl
    {
                /// <summary>
                /// Written by RemoveEmployeeAccessProfile and read by OnRemoveRecord right after
                /// Evaluate returns.
                /// </summary>
                protected DataRow[] _removedRows;
        /// <summary>
        /// Stored at construction and handed to each insert input control.
        /// </summary>
        private string _prefixWord;
        private System.ComponentModel.IContainer components = null;

        public AccessProfileSubTableControl(string prefixWord)
        {   
            this._prefixWord = prefixWord;

            InitializeComponent();

            // The grid's only column is the DESCRIPTION field, 609 pixels wide.
            this.AddColumn("DESCRIPTION", "Descrição", null, 609);
            IsChangeVisible = false;
        }

        private void SchemeSubTableControl_OnSchemeSubTableRefreshTable(object sender, EventArgs e)
        {
            // Reloads through the base class's RefreshTable.
            base.RefreshTable();
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no parent row there is no ID to query by, so the request is dropped and the
            // grid keeps its current contents.
            if (row != null)
            {
                OnAsyncRefreshTableRequest(filter, row);
            }
        }

        protected override object AsyncLoadData(AsyncFillTableObject asyncObject)
        {
            // The parent row travels with the async request, and its ID picks which employee's
            // profiles are loaded, narrowed by the request's filter.
            Int64 professorId = Convert.ToInt64(asyncObject.Row["ID"]);
            return RelEmployeeAccessProfile.SelectToGridView(asyncObject.Filter, professorId);
        }

        protected override void OnInsertRecord()
        {
            // The insert dialog runs inside Evaluate, which is given the method that carries the
            // PermissionRequired attribute below.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertEmployeeAccessProfile());
        }

        [PermissionRequired("Secretaria\\Funcionários\\Inserir Perfil de Acesso")]
        public void InsertEmployeeAccessProfile()
        {
            using (DlgFastInputControlContainer inputContainer = new DlgFastInputControlContainer())
            {
                inputContainer.Text = "Inserir Perfil de Acesso Para o Funcionário...";
                inputContainer.Description = "Os campos em negrito são de preenchimento obrigatório.";

                RelEmployeeAccessProfileInputControl accessProfileInputControl = new RelEmployeeAccessProfileInputControl();
                accessProfileInputControl.PrefixWord = _prefixWord;
                accessProfileInputControl.InputRole = InputControl.InputRoles.Insert;
                // Links the new profile to the employee of the selected parent row, so Row must be
                // set when this runs.
                accessProfileInputControl.EmployeeId = Convert.ToInt64(Row["ID"]);

                inputContainer.InnerControl = accessProfileInputControl;
                inputContainer.ShowDialog(this);
                // Reloads once the modal dialog closes, whether the user saved or cancelled.
                RefreshTable();
            }
        }

        /// <summary>
        /// Editing is not offered: the Change button is hidden in the constructor, and this does
        /// nothing.
        /// </summary>
        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // If the permission check does not run the method, no row is removed.
            _removedRows = new DataRow[0];
            // The lambda discards any return value, so RemoveEmployeeAccessProfile hands back its
            // result by setting _removedRows.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveEmployeeAccessProfile(rows));

            return _removedRows;
        }

        [PermissionRequired("Secretaria\\Funcionários\\Remover Perfil de Acesso")]
        public void RemoveEmployeeAccessProfile(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover os perfis de acesso selecionados do funcionário?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> removedRows = new List<DataRow>();
                foreach (DataRow row in rows)
                {
                    // Each selected grid row's ID identifies the relation record to delete.
                    Int64 examId = Convert.ToInt64(row["ID"]);
                    RelEmployeeAccessProfile obj = new RelEmployeeAccessProfile(examId);

                    try
                    {
                        obj.Delete();
                        // A row is added only after Delete returns, so the result lists just the
                        // records actually deleted. For example, with three rows where the second
                        // fails, the first and third are returned, and the loop goes on after the
                        // warning.
                        removedRows.Add(row);
                    }
                    catch
                    {
                        MessageBox.Show(this, string.Format("O exame não pode ser removido."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }

                _removedRows = removedRows.ToArray();
            }
            else
                _removedRows = new DataRow[0];
        }

        protected override void OnItemFill(ListViewItem item, System.Data.DataRow row)
        {

        }

        /// <summary>
        /// Opens a dialog for a new RelAccessProfileUseCaseInputControl tied to SectionOwner;
        /// unlike insert, it does not reload the grid afterwards.
        /// </summary>
        private void objInsertDialog_CreateNewRowClicked(object sender, EventArgs e)
        {
            using (DlgFastInputControlContainer inputContainer = new DlgFastInputControlContainer())
            {
                inputContainer.Text = "Inserir novo Perfil de Acesso...";
                inputContainer.Description = "Informe os dados de cadastro nos campos abaixo para registrar o novo perfil de acesso.";

                RelAccessProfileUseCaseInputControl useCaseInputControl = new RelAccessProfileUseCaseInputControl();
                useCaseInputControl.SectionOwner = SectionOwner;
                inputContainer.InnerControl = useCaseInputControl;
                inputContainer.ShowDialog(this);
            }
        }





		protected override void Dispose(bool disposing) {
			// Disposes only the components container; everything else is left to the base class.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.IsChangeVisible = false;
			this.Name = "AccessProfileSubTableControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
