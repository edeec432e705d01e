namespace Caldazo.Academy.Lib.Sections.Inputs
{
    using System;
    using TalnoZa.Patterns;
    using Caldazo.Academy.Lib.AccessProfilePermissions;
    using Caldazo.Academy.Lib.DataObjects;

    /// <summary>
    /// Inserção e alteração de perfis de acesso. Um perfil novo recebe a palavra de prefixo do
    /// módulo em que a seção foi aberta.
    /// </summary>
    public class AccessProfileInputControl : InputControl
    {
        private readonly string _prefixWord;
        private System.ComponentModel.IContainer components;
        private TalnoZa.HyperTextBox htbDescription;
        private System.Windows.Forms.Label lblDescription;

        public AccessProfileInputControl()
            : this(string.Empty)
        {
        }

        public AccessProfileInputControl(string prefixWord)
        {
            InitializeComponent();
            // A null prefix is stored as empty, so a new profile never gets a null PrefixWord. The
            // parameterless constructor gives an empty prefix too.
            _prefixWord = prefixWord ?? string.Empty;
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            htbDescription.Text = Convert.ToString(InputDataRow["DESCRIPTION"]);
        }

        #region Validate Fields
        private bool ValidateFields()
        {
            // The previous message is hidden first, so an old error does not stay visible after
            // the field is corrected.
            HideMessage();

            if (ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
                return false;

            return true;
        }
        #endregion

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Only Insert and Edit do anything. Any other InputRole leaves Confirm without
                // effect.
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertAccessProfile());
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateAccessProfile());
                        break;
                }
            }
        }

        /// <summary>
        /// Insert and update require the same "Alterar" permission.
        /// </summary>
        [PermissionRequired(@"Geral\Perfis de Acesso\Alterar")]
        public void InsertAccessProfile()
        {
            var accessProfile = new AccessProfile
            {
                Description = htbDescription.Text.Trim(),
                PrefixWord = _prefixWord
            };
            accessProfile.Insert();

            // After an insert the whole table is reloaded. After an edit only the edited row is.
            RefreshTable();
            htbDescription.Clear();
            ShowRegisterSuccessfulMessage(htbDescription);
        }

        [PermissionRequired(@"Geral\Perfis de Acesso\Alterar")]
        public void UpdateAccessProfile()
        {
            // Only Description is changed. PrefixWord is set on insert alone and keeps its stored
            // value here.
            var accessProfile = new AccessProfile(Convert.ToInt64(InputDataRow["ID"]));
            accessProfile.Description = htbDescription.Text.Trim();
            accessProfile.Update();

            RefreshRow(InputDataRow);
            ShowEditionSuccessfulMessage(htbDescription);
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbDescription = new TalnoZa.HyperTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.lblDescription);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 95);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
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
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new System.Drawing.Point(20, 26);
            this.htbDescription.MaxTextLength = 250;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new System.Drawing.Size(600, 20);
            this.htbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(17, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(65, 13);
            this.lblDescription.TabIndex = 41;
            this.lblDescription.Text = "Descrição";
            // 
            // AccessProfileInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AccessProfileInputControl";
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
