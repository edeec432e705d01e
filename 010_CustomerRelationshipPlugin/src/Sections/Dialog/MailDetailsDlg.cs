using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections.Dialog
{
    /// <summary>
    /// Details of one mail of the sent-mail list: subject, addresses, the error of the last try and
    /// the content as it was queued.
    /// </summary>
    public class MailDetailsDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblDescription;
        private Label lblMailTo;
        private TextBox txtMailTo;
        private Label lblMailFrom;
        private TextBox txtMailFrom;
        private Label lblErrorMessage;
        private TextBox txtErrorMessage;
        private Label lblContent;
        private TextBox txtContent;
        private Button btnClose;

        public MailDetailsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The subject is the bold header title. lblTitle has no text of its own, so the header
        /// stays blank until Subject is set.
        /// </summary>
        public string Subject
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// The content is shown as given, in a read-only box, so the dialog can't change the queued
        /// mail.
        /// </summary>
        public string Content
        {
            get { return txtContent.Text; }
            set { txtContent.Text = value; }
        }

        public string MailTo
        {
            get { return txtMailTo.Text; }
            set { txtMailTo.Text = value; }
        }

        public string MailFrom
        {
            get { return txtMailFrom.Text; }
            set { txtMailFrom.Text = value; }
        }

        /// <summary>
        /// This is a single-line read-only box, so a long error shows only its start unless the
        /// user scrolls it.
        /// </summary>
        public string ErrorMessage
        {
            get { return txtErrorMessage.Text; }
            set { txtErrorMessage.Text = value; }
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
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.lblMailTo = new Label();
            this.txtMailTo = new TextBox();
            this.lblMailFrom = new Label();
            this.txtMailFrom = new TextBox();
            this.lblErrorMessage = new Label();
            this.txtErrorMessage = new TextBox();
            this.lblContent = new Label();
            this.txtContent = new TextBox();
            this.btnClose = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(584, 53);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Detalhes do email enviado pelo programa.";
            // 
            // lblMailTo
            // 
            this.lblMailTo.AutoSize = true;
            this.lblMailTo.Location = new Point(12, 62);
            this.lblMailTo.Name = "lblMailTo";
            this.lblMailTo.Text = "Para:";
            // 
            // txtMailTo
            // 
            this.txtMailTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMailTo.Location = new Point(90, 59);
            this.txtMailTo.Name = "txtMailTo";
            this.txtMailTo.ReadOnly = true;
            this.txtMailTo.Size = new Size(482, 20);
            // 
            // lblMailFrom
            // 
            this.lblMailFrom.AutoSize = true;
            this.lblMailFrom.Location = new Point(12, 88);
            this.lblMailFrom.Name = "lblMailFrom";
            this.lblMailFrom.Text = "De:";
            // 
            // txtMailFrom
            // 
            this.txtMailFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMailFrom.Location = new Point(90, 85);
            this.txtMailFrom.Name = "txtMailFrom";
            this.txtMailFrom.ReadOnly = true;
            this.txtMailFrom.Size = new Size(482, 20);
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.Location = new Point(12, 114);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Text = "Erro:";
            // 
            // txtErrorMessage
            // 
            this.txtErrorMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtErrorMessage.Location = new Point(90, 111);
            this.txtErrorMessage.Name = "txtErrorMessage";
            this.txtErrorMessage.ReadOnly = true;
            this.txtErrorMessage.Size = new Size(482, 20);
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new Point(12, 140);
            this.lblContent.Name = "lblContent";
            this.lblContent.Text = "Conteúdo:";
            // 
            // txtContent
            // 
            this.txtContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtContent.Location = new Point(15, 156);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = ScrollBars.Both;
            this.txtContent.Size = new Size(557, 230);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(497, 396);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "&Fechar";
            // 
            // MailDetailsDlg
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(584, 431);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.txtErrorMessage);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.txtMailFrom);
            this.Controls.Add(this.lblMailFrom);
            this.Controls.Add(this.txtMailTo);
            this.Controls.Add(this.lblMailTo);
            this.Controls.Add(this.pnlHeader);
            this.MinimizeBox = false;
            this.Name = "MailDetailsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Detalhes do Email";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
