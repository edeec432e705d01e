using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalTrainerPlugin.Sections.Dialogs
{
    /// <summary>
    /// Confirms the close of a personal trainer's lesson: the trainer, the period and the credits
    /// the period consumes. OK closes the lesson; the caller debits the credits and prints the
    /// receipt.
    /// </summary>
    public class DlgLessonClose : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblDescription;
        private Label lblPersonName;
        private Label lblStartDate;
        private Label lblEndDate;
        private Label lblCredits;
        private Button btnOk;
        private Button btnCancel;
        private string _personName;
        private DateTime _startDate;
        private DateTime _endDate;
        private int _credits;

        public DlgLessonClose()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each setter also rewrites its label, so the values can be set in any order before
        /// ShowDialog.
        /// </summary>
        public string PersonName
        {
            get { return _personName; }
            set
            {
                _personName = value;
                lblPersonName.Text = "Personal Trainer: " + value;
            }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                // Day first with a 24-hour clock, so half past two in the afternoon shows as
                // 14:30.
                lblStartDate.Text = "Início da aula: " + value.ToString("dd/MM/yyyy HH:mm");
            }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                lblEndDate.Text = "Término da aula: " + value.ToString("dd/MM/yyyy HH:mm");
            }
        }

        /// <summary>
        /// The value is only shown. Nothing here compares it with the person's credit balance.
        /// </summary>
        public int Credits
        {
            get { return _credits; }
            set
            {
                _credits = value;
                lblCredits.Text = "Créditos consumidos: " + value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter confirms through AcceptButton and Esc cancels through CancelButton. ShowDialog
        /// returns OK or Cancel from the buttons' DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.lblPersonName = new Label();
            this.lblStartDate = new Label();
            this.lblEndDate = new Label();
            this.lblCredits = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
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
            this.pnlHeader.Size = new Size(384, 53);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Fechar a aula do Personal Trainer";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Confira o período e os créditos que serão consumidos.";
            // 
            // lblPersonName
            // 
            this.lblPersonName.AutoSize = true;
            this.lblPersonName.Location = new Point(12, 66);
            this.lblPersonName.Name = "lblPersonName";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new Point(12, 88);
            this.lblStartDate.Name = "lblStartDate";
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new Point(12, 110);
            this.lblEndDate.Name = "lblEndDate";
            // 
            // lblCredits
            // 
            this.lblCredits.AutoSize = true;
            this.lblCredits.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblCredits.Location = new Point(12, 132);
            this.lblCredits.Name = "lblCredits";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(216, 163);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Fechar Aula";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 163);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancelar";
            // 
            // DlgLessonClose
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 198);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblCredits);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.lblPersonName);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLessonClose";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Fechar Aula";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
