/*
 * Form for inserting or editing an office, whose only field is stored as its description.
 * LoadFields keeps an Office built from the row's ID in _objOffice and shows the DESCRIPTION
 * column of a separate Select, and UpdateOffice writes the box back into that kept instance.
 * Confirm requires a non-empty name, then routes the insert or update through the permission
 * manager, and each of those methods is marked with its own PermissionRequired path.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Inputs;
using System.ComponentModel;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs {
	public class OfficeInputControl : InputControl {
		#region CONSTRUTOR
		public OfficeInputControl() {
			InitializeComponent();
		}
		#endregion

		#region Declaração de variáveis
		/// <summary>
		/// Filled by LoadFields, and UpdateOffice relies on it, so an update works only in edit
		/// mode after loading.
		/// </summary>
		private Office _objOffice;
        private IContainer components;
        private TalnoZa.HyperTextBox htbName;
        private Label lblName;

        #endregion

        protected override void LoadFields() {
            base.LoadFields();

            // The column names here are upper case (ID, DESCRIPTION), unlike the lower-case id
            // used by the activity and examination forms.
            this._objOffice = new Office(Convert.ToInt64(InputDataRow["ID"]));

            var d = Office.Select(Convert.ToInt64(InputDataRow["ID"]));

            htbName.Text = d["DESCRIPTION"].ToString();
        }

        #region OnConfirmClicked

        #region ValidateField()

        private bool ValidateFields() {
            HideMessage();

            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome.")) {
                return false;
            }
            return true;
        }
        #endregion

        protected override void OnConfirmClicked() {

            if (ValidateFields()) {

                switch (this.InputRole) {

                    //Inserção
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertOffice());

                        break;

                    //Atualização
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateOffice());
                        break;
                }
            }
        }
        #endregion

        #region UpdateOffice()
        [PermissionRequired(@"Secretaria\Cargos\Alterar")]
        public void UpdateOffice() {
           // Unlike the activity and examination forms, this update reloads the whole table
           // instead of one row, and it keeps the text in the box.
           _objOffice.Description = htbName.Text;            
            _objOffice.Update();
            RefreshTable();
            HideMessage();
        }
        #endregion

        #region InsertOffice()
        [PermissionRequired(@"Secretaria\Cargos\Inserir")]
        public void InsertOffice() {
            var office = new Office {
                Description = htbName.Text
            };

            // The new office takes the box text as typed; afterwards the table is reloaded and the
            // box cleared.
            office.Insert();
            RefreshTable();
            ClearFields();
            HideMessage();
        }
        #endregion

        #region OnCancelClicked()
        /// <summary>
        /// Cancel only empties the name box; the base class's cancel handling is not called.
        /// </summary>
        protected override void OnCancelClicked() {
            ClearFields();
            
        }
        #endregion

        #region ClearFields()

        private void ClearFields() {
            htbName.Clear();
        }
        #endregion

        #region DISPOSE
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region INITIALIZE COMPONENTS
        private void InitializeComponent() {
            this.htbName = new TalnoZa.HyperTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.lblName);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbName.DontProcessValidating = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = 2147483647;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(600, 20);
            this.htbName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Nome";
            // 
            // OfficeInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "OfficeInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
