using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Asks whether the slip of a pupil's extra class (replacement or trial class) is printed,
    /// with one copy or with a second copy.
    /// </summary>
    public class DlgConfirmPrint : Form
    {
        /// <summary>
        /// Callers get these values as ints through PrintOption, so renumbering them changes what
        /// callers receive.
        /// </summary>
        public enum PrintOptions
        {
            Print = 0,
            PrintCopy = 1
        }

        private IContainer components = null;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblDescription;
        private RadioButton rdbPrint;
        private RadioButton rdbPrintCopy;
        private Panel pnlActionButtons;
        private Button btOK;
        private Button btCancel;

        public DlgConfirmPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Name of the pupil the slip is for.
        /// </summary>
        public string PupilName
        {
            get { return _pupilName; }
            set
            {
                _pupilName = value;
                // Replaces the generic question from the designer; a null name leaves nothing
                // after "de".
                lblDescription.Text = string.Format("Deseja imprimir o comprovante de {0}?", value);
            }
        }
        private string _pupilName;

        /// <summary>
        /// One of PrintOptions: 1 (PrintCopy) prints a second copy.
        /// </summary>
        public int PrintOption
        {
            // Any state other than rdbPrintCopy checked reads as Print, so one copy is the
            // default, as rdbPrint starts checked.
            get { return (int)(rdbPrintCopy.Checked ? PrintOptions.PrintCopy : PrintOptions.Print); }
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
            this.rdbPrint = new System.Windows.Forms.RadioButton();
            this.rdbPrintCopy = new System.Windows.Forms.RadioButton();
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
            this.lblDescription.Text = "Deseja imprimir o comprovante?";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(140, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Impressão do comprovante";
            // 
            // rdbPrint
            // 
            this.rdbPrint.AutoSize = true;
            this.rdbPrint.Checked = true;
            this.rdbPrint.Location = new System.Drawing.Point(15, 66);
            this.rdbPrint.Name = "rdbPrint";
            this.rdbPrint.Size = new System.Drawing.Size(120, 17);
            this.rdbPrint.TabIndex = 1;
            this.rdbPrint.TabStop = true;
            this.rdbPrint.Text = "Imprimir uma via";
            this.rdbPrint.UseVisualStyleBackColor = true;
            // 
            // rdbPrintCopy
            // 
            this.rdbPrintCopy.AutoSize = true;
            this.rdbPrintCopy.Location = new System.Drawing.Point(15, 89);
            this.rdbPrintCopy.Name = "rdbPrintCopy";
            this.rdbPrintCopy.Size = new System.Drawing.Size(200, 17);
            this.rdbPrintCopy.TabIndex = 2;
            this.rdbPrintCopy.Text = "Imprimir duas vias (com cópia)";
            this.rdbPrintCopy.UseVisualStyleBackColor = true;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Controls.Add(this.btCancel);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 121);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(364, 45);
            this.pnlActionButtons.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(196, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Imprimir";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(277, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Não imprimir";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgConfirmPrint
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(364, 166);
            this.Controls.Add(this.rdbPrintCopy);
            this.Controls.Add(this.rdbPrint);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgConfirmPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imprimir comprovante";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
