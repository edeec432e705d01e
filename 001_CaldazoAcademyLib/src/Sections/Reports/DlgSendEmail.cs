using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.Reports
{
    /// <summary>
    /// Asks where a report goes by mail: the recipients (several may be separated by ';') and the
    /// academy account (ACADEMY_CONTACT) that sends it. The report queues the mail on OK.
    /// </summary>
    public class DlgSendEmail : Form
    {
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblAccount;
        private ComboBox cmbAccount;
        private Button btnConfirm;
        private Button btnCancel;

        public DlgSendEmail(string email)
        {
            InitializeComponent();
            // A null address shows as an empty box.
            txtEmail.Text = email ?? string.Empty;
            foreach (var contact in AcademyContact.SelectAll())
            {
                cmbAccount.Items.Add(new TalnoZa.HyperTextItem(contact.EmailAddress, contact.Id));
            }
            // The first account is preselected. With no ACADEMY_CONTACT rows nothing is selected,
            // and AcademyContactId stays 0.
            if (cmbAccount.Items.Count > 0)
                cmbAccount.SelectedIndex = 0;
        }

        public string Email
        {
            get { return txtEmail.Text.Trim(); }
        }

        /// <summary>The sending account's id; 0 when none is chosen.</summary>
        public long AcademyContactId
        {
            get
            {
                var item = cmbAccount.SelectedItem as TalnoZa.HyperTextItem;
                // Tag holds the contact Id put there in the constructor.
                return item == null ? 0 : Convert.ToInt64(item.Tag);
            }
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            // Only the recipients are required, and a blank of spaces counts as empty. A missing
            // account does not stop OK.
            if (Email == string.Empty)
            {
                MessageBox.Show(this, "Informe o e-mail do destinatário.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblAccount = new Label();
            this.cmbAccount = new ComboBox();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(12, 15);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(90, 12);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(290, 21);
            this.txtEmail.TabIndex = 0;
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new Point(12, 42);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Text = "Enviar por:";
            // 
            // cmbAccount
            // 
            this.cmbAccount.DisplayMember = "Text";
            this.cmbAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAccount.Location = new Point(90, 39);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new Size(290, 21);
            this.cmbAccount.TabIndex = 1;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(224, 72);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = "&Enviar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(305, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgSendEmail
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(392, 107);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.cmbAccount);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSendEmail";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enviar Relatório por E-mail";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
