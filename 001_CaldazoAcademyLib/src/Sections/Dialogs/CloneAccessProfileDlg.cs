using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.ComboBox;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Asks which access profile of the module to clone and the description of the new profile.
    /// </summary>
    public class CloneAccessProfileDlg : Form
    {
        private readonly string _prefixWord;

        private IContainer components = null;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblDescription;
        private Label lblAccessProfile;
        private ComboBox cmbAccessProfile;
        private Label lblCloneDescription;
        private TextBox txtCloneDescription;
        private Panel pnlActionButtons;
        private Button btOK;
        private Button btCancel;

        public CloneAccessProfileDlg(string prefixWord)
        {
            // A null prefix becomes empty, and OnLoad then applies no filter, so every access
            // profile is listed.
            _prefixWord = prefixWord ?? string.Empty;
            InitializeComponent();
        }

        /// <summary>
        /// Id of the profile to clone, 0 when none is chosen.
        /// </summary>
        public long AccessProfileId
        {
            get
            {
                var item = cmbAccessProfile.SelectedItem as ComboBoxItem;
                // No selection reads as 0, which OnOkClick rejects together with any negative id.
                return item == null ? 0 : DataConvert.ToInt64(item.Id, 0);
            }
        }

        /// <summary>
        /// Description of the new profile.
        /// </summary>
        public string CloneDescription
        {
            // Trimmed, so a description of only spaces counts as empty and is refused on OK.
            get { return txtCloneDescription.Text.Trim(); }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The designer also raises Load, so the profile query is skipped at design time.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // Only the profiles of this section's module are offered.
            foreach (var profile in AccessProfile.SelectAll()
                                                 .Where(p => _prefixWord.Length == 0 || (p.PrefixWord ?? string.Empty) == _prefixWord)
                                                 .OrderBy(p => p.Description))
            {
                cmbAccessProfile.Items.Add(new ComboBoxItem(profile.Description, profile.Id));
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (AccessProfileId <= 0)
            {
                MessageBox.Show(this, "Selecione o perfil de acesso que será clonado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (CloneDescription.Length == 0)
            {
                MessageBox.Show(this, "Informe a descrição do novo perfil de acesso.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCloneDescription.Focus();
                return;
            }
            // btOK has no DialogResult of its own; only this assignment closes the dialog, so the
            // early returns keep it open for correction.
            DialogResult = DialogResult.OK;
        }

        private void cmbAccessProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A suggestion is filled in only while the description is blank, so text the user
            // typed is never overwritten by a later selection.
            if (txtCloneDescription.Text.Trim().Length == 0 && cmbAccessProfile.SelectedItem != null)
                txtCloneDescription.Text = "Cópia de " + cmbAccessProfile.SelectedItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblAccessProfile = new System.Windows.Forms.Label();
            this.cmbAccessProfile = new System.Windows.Forms.ComboBox();
            this.lblCloneDescription = new System.Windows.Forms.Label();
            this.txtCloneDescription = new System.Windows.Forms.TextBox();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlTitle.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblDescription);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(434, 53);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(425, 28);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "O novo perfil recebe as mesmas permissões e bloqueios do perfil selecionado.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(140, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Clonar Perfil de Acesso";
            // 
            // lblAccessProfile
            // 
            this.lblAccessProfile.AutoSize = true;
            this.lblAccessProfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccessProfile.Location = new System.Drawing.Point(12, 66);
            this.lblAccessProfile.Name = "lblAccessProfile";
            this.lblAccessProfile.Size = new System.Drawing.Size(98, 13);
            this.lblAccessProfile.TabIndex = 1;
            this.lblAccessProfile.Text = "Perfil de Acesso:";
            // 
            // cmbAccessProfile
            // 
            this.cmbAccessProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccessProfile.Location = new System.Drawing.Point(15, 82);
            this.cmbAccessProfile.Name = "cmbAccessProfile";
            this.cmbAccessProfile.Size = new System.Drawing.Size(407, 21);
            this.cmbAccessProfile.TabIndex = 2;
            this.cmbAccessProfile.SelectedIndexChanged += new System.EventHandler(this.cmbAccessProfile_SelectedIndexChanged);
            // 
            // lblCloneDescription
            // 
            this.lblCloneDescription.AutoSize = true;
            this.lblCloneDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloneDescription.Location = new System.Drawing.Point(12, 112);
            this.lblCloneDescription.Name = "lblCloneDescription";
            this.lblCloneDescription.Size = new System.Drawing.Size(139, 13);
            this.lblCloneDescription.TabIndex = 3;
            this.lblCloneDescription.Text = "Descrição do novo perfil:";
            // 
            // txtCloneDescription
            // 
            this.txtCloneDescription.Location = new System.Drawing.Point(15, 128);
            this.txtCloneDescription.Name = "txtCloneDescription";
            this.txtCloneDescription.Size = new System.Drawing.Size(407, 21);
            this.txtCloneDescription.TabIndex = 4;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Controls.Add(this.btCancel);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 166);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(434, 45);
            this.pnlActionButtons.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(266, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.OnOkClick);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(347, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // CloneAccessProfileDlg
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(434, 211);
            this.Controls.Add(this.txtCloneDescription);
            this.Controls.Add(this.lblCloneDescription);
            this.Controls.Add(this.cmbAccessProfile);
            this.Controls.Add(this.lblAccessProfile);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloneAccessProfileDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clonar Perfil de Acesso";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
