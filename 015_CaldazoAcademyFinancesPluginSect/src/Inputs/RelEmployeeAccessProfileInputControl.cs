/*
 * Form that links an employee to an access profile chosen from a drop-down of the ACCESS_PROFILE
 * table. The caller sets EmployeeId before an insert; in edit mode LoadFields loads the link by
 * the row's ID and shows the profile description. Confirm checks that a profile was entered, then
 * inserts or updates the link directly, with no permission check and no table refresh in this
 * class. Cancel clears the box and disposes the parent control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class RelEmployeeAccessProfileInputControl : InputControl
    {
        #region construtor
        public RelEmployeeAccessProfileInputControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Declaração de variáveis
        /// <summary>
        /// This stays -1 until EmployeeId is set, and an insert stores whatever value is here, so
        /// the caller must assign it first.
        /// </summary>
        private long mlngEmployeeId = -1;
        private RelEmployeeAccessProfile mobjRelEmployeeAccessProfile;
        private IContainer components;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbUseCase;
        private Label label1;

        #endregion

        public long EmployeeId { get => this.mlngEmployeeId; set => this.mlngEmployeeId = value; }

        #region OnConfirmClicked()
        protected override void OnConfirmClicked()
        {
            if (this.ValidateFields())
            {
                switch (this.InputRole)
                {
                    //Inserção
                    case InputRoles.Insert:

                        var relEmployeeAccessProfile = new RelEmployeeAccessProfile
                        {
                            AccessProfileId = Convert.ToInt64(htbUseCase.SelectedValue),
                            EmployeeId = mlngEmployeeId
                        };

                        relEmployeeAccessProfile.Insert();

                        break;

                    //Atualização
                    case InputRoles.Edit:
                        var objRelEmployeeAccessProfile = this.mobjRelEmployeeAccessProfile;
                        objRelEmployeeAccessProfile.AccessProfileId = Convert.ToInt64(htbUseCase.SelectedValue);
                        objRelEmployeeAccessProfile.Update();

                        break;
                }
            }

        }
        #endregion

        #region ValidateField()
        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbUseCase, true, true, "É necessário preencher o campo Perfil de Acesso."))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region OnCancelClicked()
        protected override void OnCancelClicked()
        {
            htbUseCase.Clear();
            // Disposing Parent also disposes this control, because this control is one of its
            // children.
            Parent.Dispose();
        }
        #endregion

        #region LoadFields()

        protected override void LoadFields()
        {
            base.LoadFields();

            this.mobjRelEmployeeAccessProfile = new RelEmployeeAccessProfile(Convert.ToInt64(InputDataRow["ID"]));

            var d = RelEmployeeAccessProfile.Select(Convert.ToInt64(InputDataRow["ID"]));

            // Only the text is filled from ACCESS_PROFILE_DESCRIPTION; the profile saved on
            // confirm is read from htbUseCase.SelectedValue.
            htbUseCase.Text = d["ACCESS_PROFILE_DESCRIPTION"].ToString();
        }
        #endregion

        #region DISPOSE
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent()
        /// <summary>
        /// Binds htbUseCase to the ACCESS_PROFILE table, showing DESCRIPTION and yielding ID as the
        /// value, with Limit set to 20.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbUseCase = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbUseCase);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.htbUseCase, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 65);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 94);
            // 
            // htbUseCase
            // 
            this.htbUseCase.Blocked = true;
            this.htbUseCase.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbUseCase.DataFieldText = "DESCRIPTION";
            this.htbUseCase.DataFieldValue = "ID";
            this.htbUseCase.DataTable = "ACCESS_PROFILE";
            this.htbUseCase.DontProcessValidating = false;
            this.htbUseCase.IsDigits = false;
            this.htbUseCase.IsDropDown = true;
            this.htbUseCase.Limit = 20;
            this.htbUseCase.Location = new System.Drawing.Point(20, 26);
            this.htbUseCase.MaxTextLength = 2147483647;
            this.htbUseCase.Name = "htbUseCase";
            this.htbUseCase.SelectedItem = null;
            this.htbUseCase.ShowPopDown = true;
            this.htbUseCase.Size = new System.Drawing.Size(593, 20);
            this.htbUseCase.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Perfil de Acesso";
            // 
            // RelEmployeeAccessProfileInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelEmployeeAccessProfileInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
