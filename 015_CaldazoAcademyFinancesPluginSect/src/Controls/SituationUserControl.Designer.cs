namespace Caldazo.Academy.FinancesPlugin.Sections
{
    partial class SituationUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCredits = new System.Windows.Forms.Label();
            this.lblCreditsValue = new System.Windows.Forms.Label();
            this.lblDebits = new System.Windows.Forms.Label();
            this.lblDebitsValue = new System.Windows.Forms.Label();
            this.lblMonthBalance = new System.Windows.Forms.Label();
            this.lblMonthBalanceValue = new System.Windows.Forms.Label();
            this.lblDailyBalance = new System.Windows.Forms.Label();
            this.lblDailyBalanceValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCredits
            // 
            this.lblCredits.AutoSize = true;
            this.lblCredits.Location = new System.Drawing.Point(17, 12);
            this.lblCredits.Name = "lblCredits";
            this.lblCredits.Text = "Receitas do mês:";
            // 
            // lblCreditsValue
            // 
            this.lblCreditsValue.AutoSize = true;
            this.lblCreditsValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCreditsValue.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblCreditsValue.Location = new System.Drawing.Point(130, 12);
            this.lblCreditsValue.Name = "lblCreditsValue";
            // 
            // lblDebits
            // 
            this.lblDebits.AutoSize = true;
            this.lblDebits.Location = new System.Drawing.Point(17, 32);
            this.lblDebits.Name = "lblDebits";
            this.lblDebits.Text = "Despesas do mês:";
            // 
            // lblDebitsValue
            // 
            this.lblDebitsValue.AutoSize = true;
            this.lblDebitsValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDebitsValue.ForeColor = System.Drawing.Color.DarkRed;
            this.lblDebitsValue.Location = new System.Drawing.Point(130, 32);
            this.lblDebitsValue.Name = "lblDebitsValue";
            // 
            // lblMonthBalance
            // 
            this.lblMonthBalance.AutoSize = true;
            this.lblMonthBalance.Location = new System.Drawing.Point(320, 12);
            this.lblMonthBalance.Name = "lblMonthBalance";
            this.lblMonthBalance.Text = "Saldo do mês:";
            // 
            // lblMonthBalanceValue
            // 
            this.lblMonthBalanceValue.AutoSize = true;
            this.lblMonthBalanceValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMonthBalanceValue.Location = new System.Drawing.Point(420, 12);
            this.lblMonthBalanceValue.Name = "lblMonthBalanceValue";
            // 
            // lblDailyBalance
            // 
            this.lblDailyBalance.AutoSize = true;
            this.lblDailyBalance.Location = new System.Drawing.Point(320, 32);
            this.lblDailyBalance.Name = "lblDailyBalance";
            this.lblDailyBalance.Text = "Saldo do dia:";
            // 
            // lblDailyBalanceValue
            // 
            this.lblDailyBalanceValue.AutoSize = true;
            this.lblDailyBalanceValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDailyBalanceValue.Location = new System.Drawing.Point(420, 32);
            this.lblDailyBalanceValue.Name = "lblDailyBalanceValue";
            // 
            // SituationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblCredits);
            this.Controls.Add(this.lblCreditsValue);
            this.Controls.Add(this.lblDebits);
            this.Controls.Add(this.lblDebitsValue);
            this.Controls.Add(this.lblMonthBalance);
            this.Controls.Add(this.lblMonthBalanceValue);
            this.Controls.Add(this.lblDailyBalance);
            this.Controls.Add(this.lblDailyBalanceValue);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SituationUserControl";
            this.Size = new System.Drawing.Size(640, 56);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCredits;
        private System.Windows.Forms.Label lblCreditsValue;
        private System.Windows.Forms.Label lblDebits;
        private System.Windows.Forms.Label lblDebitsValue;
        private System.Windows.Forms.Label lblMonthBalance;
        private System.Windows.Forms.Label lblMonthBalanceValue;
        private System.Windows.Forms.Label lblDailyBalance;
        private System.Windows.Forms.Label lblDailyBalanceValue;
    }
}
