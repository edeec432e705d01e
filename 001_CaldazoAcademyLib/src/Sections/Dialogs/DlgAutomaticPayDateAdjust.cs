using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// When a plan's monthly value changes before its paid period ends, the days still paid at the
    /// previous value are worth a different number of days at the new one. AutomaticAdjust works
    /// out that pay date and lets the user keep the typed date (Adjust = 1) or take the adjusted
    /// one (Adjust = 2, then PayDate holds it).
    /// </summary>
    public class DlgAutomaticPayDateAdjust : Form
    {
        public const int KeepPayDate = 1;
        public const int AdjustPayDate = 2;

        private DateTime _adjustedPayDate;

        private IContainer components = null;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblDescription;
        private RadioButton rdbKeep;
        private RadioButton rdbAdjust;
        private Panel pnlActionButtons;
        private Button btOK;

        public DlgAutomaticPayDateAdjust()
        {
            InitializeComponent();
            Adjust = KeepPayDate;
        }

        /// <summary>Novo valor mensal do plano.</summary>
        public decimal NewTotalValue { get; set; }

        /// <summary>Valor mensal anterior do plano.</summary>
        public decimal PreviousTotalValue { get; set; }

        /// <summary>Data de pagamento anterior, até a qual o plano está pago.</summary>
        public DateTime PreviousPayDate { get; set; }

        /// <summary>Data de pagamento informada; após o ajuste, a data ajustada.</summary>
        public DateTime PayDate { get; set; }

        /// <summary>1 keeps the informed pay date; 2 takes the adjusted PayDate.</summary>
        public int Adjust { get; private set; }

        /// <summary>
        /// The paid days left until PreviousPayDate, converted from the previous monthly value to
        /// the new one: 30 days left at 100 become 15 days at 200. Asks the user only when the
        /// converted date differs from the informed one.
        /// </summary>
        public void AutomaticAdjust()
        {
            // Reset first so a reused instance does not report the choice from an earlier call.
            Adjust = KeepPayDate;

            // A zero or negative value would divide by zero or give meaningless days, and equal
            // values need no conversion.
            if (NewTotalValue <= 0 || PreviousTotalValue <= 0 || NewTotalValue == PreviousTotalValue)
                return;

            var today = DateTime.Now.Date;
            // Whole days from today to the old pay date; a date already reached leaves nothing
            // paid to convert.
            var paidDays = (PreviousPayDate.Date - today).Days;
            if (paidDays <= 0)
                return;

            // Paid days times old value over new value, rounded half away from zero: 10 days at
            // 150 with a new value of 200 give 7.5, which becomes 8.
            var adjustedDays = (int)Math.Round(paidDays * PreviousTotalValue / NewTotalValue, MidpointRounding.AwayFromZero);
            _adjustedPayDate = today.AddDays(adjustedDays);
            // No prompt when the conversion lands on the typed date; Adjust stays KeepPayDate.
            if (_adjustedPayDate == PayDate.Date)
                return;

            rdbKeep.Text = string.Format("Manter a data de pagamento em {0:dd/MM/yyyy}", PayDate);
            rdbAdjust.Text = string.Format("Ajustar a data de pagamento para {0:dd/MM/yyyy}", _adjustedPayDate);
            lblDescription.Text = string.Format(
                "O valor mensal do plano passou de {0:C} para {1:C}. Os {2} dias já pagos correspondem a {3} dias no novo valor.",
                PreviousTotalValue, NewTotalValue, paidDays, adjustedDays);
            // The adjusted date is preselected. With no control box and only an OK button, the
            // radio choice decides the outcome, not DialogResult.
            rdbAdjust.Checked = true;

            ShowDialog();

            if (rdbAdjust.Checked)
            {
                Adjust = AdjustPayDate;
                // PayDate is replaced only when the user takes the adjustment; otherwise the typed
                // date is kept.
                PayDate = _adjustedPayDate;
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.rdbKeep = new System.Windows.Forms.RadioButton();
            this.rdbAdjust = new System.Windows.Forms.RadioButton();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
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
            this.pnlTitle.Size = new System.Drawing.Size(434, 66);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(425, 40);
            this.lblDescription.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(180, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Ajuste da data de pagamento";
            // 
            // rdbKeep
            // 
            this.rdbKeep.AutoSize = true;
            this.rdbKeep.Location = new System.Drawing.Point(15, 80);
            this.rdbKeep.Name = "rdbKeep";
            this.rdbKeep.Size = new System.Drawing.Size(200, 17);
            this.rdbKeep.TabIndex = 1;
            this.rdbKeep.Text = "Manter a data de pagamento";
            this.rdbKeep.UseVisualStyleBackColor = true;
            // 
            // rdbAdjust
            // 
            this.rdbAdjust.AutoSize = true;
            this.rdbAdjust.Location = new System.Drawing.Point(15, 105);
            this.rdbAdjust.Name = "rdbAdjust";
            this.rdbAdjust.Size = new System.Drawing.Size(200, 17);
            this.rdbAdjust.TabIndex = 2;
            this.rdbAdjust.Text = "Ajustar a data de pagamento";
            this.rdbAdjust.UseVisualStyleBackColor = true;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 136);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(434, 45);
            this.pnlActionButtons.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(347, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // DlgAutomaticPayDateAdjust
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 181);
            this.ControlBox = false;
            this.Controls.Add(this.rdbAdjust);
            this.Controls.Add(this.rdbKeep);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgAutomaticPayDateAdjust";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ajuste da data de pagamento";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
