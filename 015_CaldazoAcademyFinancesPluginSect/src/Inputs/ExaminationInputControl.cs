/*
 * Form for inserting or editing an examination, which here has only a name. LoadFields keeps an
 * Examination built from the row's id in _examination, and it fills the name box from a separate
 * Select of the same id. UpdateExamination saves through that kept instance. Confirm requires a
 * non-empty name and then hands the insert or update to the permission manager, and each of those
 * methods names its own PermissionRequired path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class ExaminationInputControl : InputControl
    {
        #region CONSTRUTOR
        public ExaminationInputControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Declaração de variáveis
        /// <summary>
        /// Set in LoadFields and used only by UpdateExamination, so an edit needs LoadFields to
        /// have run first.
        /// </summary>
        private Examination _examination;
        private IContainer components;
        private TalnoZa.HyperTextBox htbName;
        private Label label1;

        #endregion

        protected override void LoadFields()
        {
            base.LoadFields();

            _examination = new Examination(Convert.ToInt64(InputDataRow["id"]));

            // The text shown comes from the name column of this lookup, not from the _examination
            // object built just above.
            var objExamination = Examination.Select(Convert.ToInt64(InputDataRow["id"]));

            htbName.Text = objExamination["name"].ToString();
        }
        #region ValidateField()

        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region OnConfirmClicked()

        protected override void OnConfirmClicked()
        {

            if (ValidateFields())
            {

                switch (this.InputRole)
                {

                    //Inserção
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertExamination());

                        break;

                    //Atualização
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateExamination());
                        break;
                }
            }

        }
        #endregion

        #region InsertExamination()
        [PermissionRequired(@"Secretaria\Exames\Inserir")]
        public void InsertExamination()
        {

            // There is no duplicate check or capitalisation here; the name is stored exactly as
            // typed.
            var examination = new Examination
            {
                Name = htbName.Text
            };

            examination.Insert();
            RefreshTable();
            ClearFields();
            HideMessage();

            htbName.Focus();
        }

        #region UpdateExamination()
        [PermissionRequired(@"Secretaria\Exames\Alterar")]
        public void UpdateExamination()
        {
            _examination.Name = htbName.Text;
            _examination.Update();
            // Refreshes just the edited row and leaves the box filled so further changes can be
            // made.
            RefreshRow(InputDataRow);
            HideMessage();

            htbName.Focus();
        }
        #endregion

        #region ClearFields()

        private void ClearFields()
        {
            htbName.Text = string.Empty;
        }
        #endregion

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

        #region INITIALIZE COMPONENTS
        /// <summary>
        /// Both SetChildIndex calls move a control to index 0, so htbName, which is moved last,
        /// ends up in front of label1.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbName = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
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
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = 2147483647;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(600, 20);
            this.htbName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Nome";
            // 
            // ActivityInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ActivityInputControl";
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
