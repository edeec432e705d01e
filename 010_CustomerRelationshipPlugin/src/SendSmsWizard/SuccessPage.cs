using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace CustomerRelationshipPlugin.SendSmsWizard
{
    /// <summary>
    /// Last step of the send-SMS wizard: the message. Finish puts one SMS per chosen person in the
    /// queue (SEND_SMS), which the mail idle process sends through the SMS gateway.
    /// </summary>
    public class SuccessPage : ModelPage
    {
        /// <summary>Longest text the gateway takes in one message.</summary>
        public const int MaxMessageLength = 160;

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private TextBox txtMessage;
        private Label lblLength;

        public SuccessPage()
        {
            InitializeComponent();
            // TextChanged has not fired yet, so this sets the counter to "0 de 160 caracteres"
            // from the start.
            UpdateLength();
        }

        public string Message
        {
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
        }

        public override void UpdateData(bool isPrior)
        {
            Context.HasCancel = true;
            Context.HasPrior = true;
            Context.HasForward = false;
            Context.HasFinish = true;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            // Going back builds a fresh list page over the same SendSmsConfigData and reloads its
            // rows.
            var page = new ViewContactListPage { SendSmsConfigData = SendSmsConfigData };
            page.LoadFields();
            Context.ShowPage(page, true);
        }

        public override void Finish()
        {
            // FlushInformation runs before the empty check, so it also runs when the wizard stays
            // open.
            SendSmsConfigData.FlushInformation();

            // Trimmed, so a message of only spaces counts as empty and queued texts carry no outer
            // spaces. MaxLength caps the input at 160 characters.
            var content = txtMessage.Text.Trim();
            if (content.Length == 0)
            {
                // The wizard stays open for the text.
                Context.IsDontClose = true;
                MessageBox.Show(this, "Escreva a mensagem que será enviada.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (var contact in SendSmsConfigData.ContactList)
            {
                // Each chosen person gets a separate row with Tries at 0. With no contacts nothing
                // is queued, and the wizard still closes.
                new SendSms
                {
                    PersonId = contact.PersonId,
                    Cellphone = contact.Cellphone,
                    Content = content,
                    Tries = 0
                }.Insert();
            }
        }

        private void UpdateLength()
        {
            // The count includes spaces later trimmed, e.g. " Oi " shows "4 de 160 caracteres" but
            // queues "Oi".
            lblLength.Text = string.Format("{0} de {1} caracteres", txtMessage.TextLength, MaxMessageLength);
        }

        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            UpdateLength();
        }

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblMessage);
            this.pnlUserArea.Controls.Add(this.txtMessage);
            this.pnlUserArea.Controls.Add(this.lblLength);
            this.pnlUserArea.Size = new System.Drawing.Size(661, 316);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(661, 63);
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Passo Final";
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(600, 30);
            this.lblDescription.Text = "Escreva a mensagem que será enviada para as pessoas selecionadas e clique em Finalizar.";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Mensagem:";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(15, 30);
            this.txtMessage.MaxLength = MaxMessageLength;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(631, 120);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.TextChanged += new System.EventHandler(this.txtMessage_TextChanged);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(12, 156);
            this.lblLength.Name = "lblLength";
            this.lblLength.TabIndex = 2;
            // 
            // SuccessPage
            // 
            this.Name = "SuccessPage";
            this.Size = new System.Drawing.Size(661, 379);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
