using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Reserves a pupil's vacancy in a class until a date: the pupil is enrolled now and the
    /// reservation is released on ReleaseDate. enroll tells whether the user confirmed.
    /// </summary>
    public class DlgReserve : Form
    {
        /// <summary>
        /// True when the reservation was confirmed.
        /// </summary>
        public bool enroll;

        private IContainer components = null;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblDescription;
        private Label lblReleaseDate;
        private DateTimePicker dtpReleaseDate;
        private Panel pnlActionButtons;
        private Button btOK;
        private Button btCancel;

        public DlgReserve()
        {
            InitializeComponent();
            // Starts at today, the earliest date OnOkClick accepts.
            dtpReleaseDate.Value = DateTime.Now.Date;
        }

        /// <summary>
        /// Date the reserved vacancy is released.
        /// </summary>
        public DateTime ReleaseDate
        {
            // The time of day is dropped, so the check against today compares dates only.
            get { return dtpReleaseDate.Value.Date; }
            // The value is stored as given, time included; only the getter trims it.
            set { dtpReleaseDate.Value = value; }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // btOK has no DialogResult of its own, so returning here keeps the dialog open and
            // enroll stays false.
            if (ReleaseDate < DateTime.Now.Date)
            {
                MessageBox.Show(this, "A data de liberação da reserva não pode ser anterior a hoje.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            enroll = true;
            DialogResult = DialogResult.OK;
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
            this.lblReleaseDate = new System.Windows.Forms.Label();
            this.dtpReleaseDate = new System.Windows.Forms.DateTimePicker();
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
            this.pnlTitle.Size = new System.Drawing.Size(364, 53);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(355, 28);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "A vaga fica reservada para o aluno até a data informada.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(100, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Reserva de vaga";
            // 
            // lblReleaseDate
            // 
            this.lblReleaseDate.AutoSize = true;
            this.lblReleaseDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReleaseDate.Location = new System.Drawing.Point(12, 66);
            this.lblReleaseDate.Name = "lblReleaseDate";
            this.lblReleaseDate.Size = new System.Drawing.Size(160, 13);
            this.lblReleaseDate.TabIndex = 1;
            this.lblReleaseDate.Text = "Liberar a reserva em:";
            // 
            // dtpReleaseDate
            // 
            this.dtpReleaseDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpReleaseDate.Location = new System.Drawing.Point(15, 82);
            this.dtpReleaseDate.Name = "dtpReleaseDate";
            this.dtpReleaseDate.Size = new System.Drawing.Size(120, 21);
            this.dtpReleaseDate.TabIndex = 2;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Controls.Add(this.btCancel);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 116);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(364, 45);
            this.pnlActionButtons.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(196, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Reservar";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.OnOkClick);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(277, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgReserve
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(364, 161);
            this.Controls.Add(this.dtpReleaseDate);
            this.Controls.Add(this.lblReleaseDate);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgReserve";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reserva de vaga";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
