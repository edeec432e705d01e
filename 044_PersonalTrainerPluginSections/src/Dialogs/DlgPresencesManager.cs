using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.PersonalTrainerPlugin.Sections.Controls;

namespace PersonalTrainerPlugin.Sections.Dialogs
{
    /// <summary>
    /// The presences (turnstile attendance) of one personal trainer, listed, inserted and changed
    /// by PersonalTrainerAccessTicketCtrl.
    /// </summary>
    public class DlgPresencesManager : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblDescription;
        private PersonalTrainerAccessTicketCtrl personalTrainerAccessTicketCtrl;
        private Button btnClose;

        public DlgPresencesManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog keeps no copy of the id: reads and writes both go to the embedded control, so
        /// the control's own handling of the value applies.
        /// </summary>
        public long PersonalTrainerId
        {
            get { return personalTrainerAccessTicketCtrl.PersonalTrainerId; }
            set { personalTrainerAccessTicketCtrl.PersonalTrainerId = value; }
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
            this.personalTrainerAccessTicketCtrl = new PersonalTrainerAccessTicketCtrl();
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
            this.pnlHeader.Size = new Size(474, 53);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Presenças do Personal Trainer";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Aqui você pode consultar, inserir e alterar as presenças do personal trainer.";
            // 
            // personalTrainerAccessTicketCtrl
            // 
            this.personalTrainerAccessTicketCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.personalTrainerAccessTicketCtrl.Location = new Point(12, 62);
            this.personalTrainerAccessTicketCtrl.Name = "personalTrainerAccessTicketCtrl";
            this.personalTrainerAccessTicketCtrl.Size = new Size(450, 300);
            this.personalTrainerAccessTicketCtrl.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(387, 371);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Fechar";
            // 
            // DlgPresencesManager
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(474, 406);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.personalTrainerAccessTicketCtrl);
            this.Controls.Add(this.pnlHeader);
            this.MinimizeBox = false;
            this.Name = "DlgPresencesManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Presenças";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
