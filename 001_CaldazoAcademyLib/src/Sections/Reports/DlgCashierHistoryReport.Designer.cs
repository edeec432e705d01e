namespace Caldazo.Academy.Lib.Sections.Reports {
    partial class DlgCashierHistoryReport {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.btGenerateReport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.pnlFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Size = new System.Drawing.Size(240, 13);
			this.lblDescription.Text = "Relação de movimentações realizadas neste mês";
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(108, 13);
			this.lblTitle.Text = "Histórico de Caixa";
			// 
			// pnlFilter
			// 
			this.pnlFilter.Controls.Add(this.btGenerateReport);
			// 
			// btGenerateReport
			// 
			this.btGenerateReport.Location = new System.Drawing.Point(20, 17);
			this.btGenerateReport.Name = "btGenerateReport";
			this.btGenerateReport.Size = new System.Drawing.Size(123, 23);
			this.btGenerateReport.TabIndex = 2;
			this.btGenerateReport.Text = "&Gerar Relatório";
			this.btGenerateReport.UseVisualStyleBackColor = true;
			this.btGenerateReport.Click += new System.EventHandler(this.btGenerateReport_Click);
			// 
			// DlgCashierHistoryReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(613, 413);
			this.Name = "DlgCashierHistoryReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Relatório de Histórico de Caixa";
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlFilter.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btGenerateReport;
    }
}
