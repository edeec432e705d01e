/*
 * Collects a date range for a report of outgoing transactions and hands it, with a computed total,
 * to the shared report transformer. The user picks either a whole month (month picker plus year
 * box, the default) or a start and end day. Both radio buttons' CheckedChanged handler enables
 * only the controls of the chosen mode. OnBeforeGenerateReport turns the choice into inclusive
 * start and end timestamps and stores them, the current time and the currency-formatted expenses
 * total as report parameters. GetTemplate loads the report layout from an embedded resource.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.Sections.Reports
{
	public class DlgPupilPaymentReport : DlgReportBase
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radMonth;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.RadioButton radPeriod;
        private System.Windows.Forms.Button btGenerateReport;
        private NumericUpDown numMonthsYear;
        private DateTimePicker dtpMonth;

        public DlgPupilPaymentReport()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The pickers start at today's date, and the year box starts at the current year,
            // replacing the designer's fixed year.
            dtpStart.Value = DateTime.Now.Date;
            dtpEnd.Value = DateTime.Now.Date;
		    numMonthsYear.Value = DateTime.Now.Year;
		}
		//=======================================================================
		#region Report Methods

        protected override void OnBeforeGenerateReport()
        {
            // Both values are read from the pickers' text even in month mode, where they are then
            // replaced.
            DateTime startDate = Convert.ToDateTime(dtpStart.Text);
            DateTime endDate = Convert.ToDateTime(dtpEnd.Text);

            if (radMonth.Checked)
            {
                const int month = 1; // fixo pois todo mês começa no dia 1

                // For March of the chosen year, start is 1 March 00:00:00 and end is 31 March
                // 23:59:59, one second before April begins.
                startDate = new DateTime((int)numMonthsYear.Value, dtpMonth.Value.Month, month);
                endDate = startDate.AddMonths(1).AddSeconds(-1);
            }
            else if (endDate >= startDate)
                // inclui todos os dados do dia de fim
                endDate = endDate.AddDays(1).AddSeconds(-1);


            Caldazo.Academy.Lib.Reports.ReportTransformer.Instance.ReportParameters["currentDate"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            Caldazo.Academy.Lib.Reports.ReportTransformer.Instance.ReportParameters["startDate"] = startDate.ToString("dd/MM/yyyy HH:mm:ss");
            Caldazo.Academy.Lib.Reports.ReportTransformer.Instance.ReportParameters["endDate"] = endDate.ToString("dd/MM/yyyy HH:mm:ss");
            // The total is queried with the same bounds, converted to double and formatted with
            // the current culture's currency format.
            Caldazo.Academy.Lib.Reports.ReportTransformer.Instance.ReportParameters["total"] = String.Format("{0:C}", Convert.ToDouble(DataObjects.Deal.TotalExpensesFromDateInterval(startDate, endDate)));
        }

        protected override string GetTemplate()
        {
            string template = "";
            template = LoadTemplateFromResource("Caldazo.Academy.Lib.res.Reports.Expenses.irl");

            return template;
        }

		#endregion
		//=======================================================================
        #region Events

		private void btGenerateReport_Click(object sender, EventArgs e)
		{
			this.GenerateReport();
		}
        #endregion

        #region Métodos
        /// <summary>
        /// The period pickers and the month/year controls are enabled in turn by whichever radio
        /// button is checked.
        /// </summary>
        private void UpdateGUIFilter()
        {
            dtpStart.Enabled = radPeriod.Checked;
            dtpEnd.Enabled = radPeriod.Checked;
            dtpMonth.Enabled = radMonth.Checked;
            numMonthsYear.Enabled = radMonth.Checked;
        }

        private void ReportOptions_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGUIFilter();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The dialog starts in month mode: radMonth is checked and the period pickers are
        /// disabled, matching what UpdateGUIFilter would set.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.radMonth = new System.Windows.Forms.RadioButton();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.radPeriod = new System.Windows.Forms.RadioButton();
            this.btGenerateReport = new System.Windows.Forms.Button();
            this.numMonthsYear = new System.Windows.Forms.NumericUpDown();
            this.dtpMonth = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMonthsYear)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(226, 13);
            this.lblDescription.Text = "Relação completa de movimentações de saída";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(148, 13);
            this.lblTitle.Text = "Movimentações de Saída";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.dtpMonth);
            this.pnlFilter.Controls.Add(this.btGenerateReport);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.numMonthsYear);
            this.pnlFilter.Controls.Add(this.radMonth);
            this.pnlFilter.Controls.Add(this.dtpEnd);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.dtpStart);
            this.pnlFilter.Controls.Add(this.radPeriod);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(245, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 56;
            this.label4.Text = "Ano";
            // 
            // radMonth
            // 
            this.radMonth.AutoSize = true;
            this.radMonth.Checked = true;
            this.radMonth.Location = new System.Drawing.Point(13, 8);
            this.radMonth.Name = "radMonth";
            this.radMonth.Size = new System.Drawing.Size(58, 17);
            this.radMonth.TabIndex = 0;
            this.radMonth.TabStop = true;
            this.radMonth.Text = "Mensal";
            this.radMonth.UseVisualStyleBackColor = true;
            this.radMonth.CheckedChanged += new System.EventHandler(this.ReportOptions_CheckedChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Enabled = false;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(275, 29);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(110, 21);
            this.dtpEnd.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(245, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Até";
            // 
            // dtpStart
            // 
            this.dtpStart.Enabled = false;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(130, 29);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 4;
            // 
            // radPeriod
            // 
            this.radPeriod.AutoSize = true;
            this.radPeriod.Location = new System.Drawing.Point(13, 31);
            this.radPeriod.Name = "radPeriod";
            this.radPeriod.Size = new System.Drawing.Size(111, 17);
            this.radPeriod.TabIndex = 3;
            this.radPeriod.Text = "Período Específico";
            this.radPeriod.UseVisualStyleBackColor = true;
            this.radPeriod.CheckedChanged += new System.EventHandler(this.ReportOptions_CheckedChanged);
            // 
            // btGenerateReport
            // 
            this.btGenerateReport.Location = new System.Drawing.Point(391, 27);
            this.btGenerateReport.Name = "btGenerateReport";
            this.btGenerateReport.Size = new System.Drawing.Size(123, 23);
            this.btGenerateReport.TabIndex = 6;
            this.btGenerateReport.Text = "&Gerar Relatório";
            this.btGenerateReport.UseVisualStyleBackColor = true;
            this.btGenerateReport.Click += new System.EventHandler(this.btGenerateReport_Click);
            // 
            // numMonthsYear
            // 
            this.numMonthsYear.Location = new System.Drawing.Point(275, 6);
            this.numMonthsYear.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMonthsYear.Minimum = new decimal(new int[] {
            1970,
            0,
            0,
            0});
            this.numMonthsYear.Name = "numMonthsYear";
            this.numMonthsYear.Size = new System.Drawing.Size(110, 21);
            this.numMonthsYear.TabIndex = 2;
            this.numMonthsYear.Value = new decimal(new int[] {
            2011,
            0,
            0,
            0});
            // 
            // dtpMonth
            // 
            this.dtpMonth.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpMonth.CustomFormat = "MMMM";
            this.dtpMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMonth.Location = new System.Drawing.Point(130, 6);
            this.dtpMonth.Name = "dtpMonth";
            this.dtpMonth.ShowUpDown = true;
            this.dtpMonth.Size = new System.Drawing.Size(110, 21);
            this.dtpMonth.TabIndex = 57;
            // 
            // DlgExpensesReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(613, 413);
            this.Name = "DlgExpensesReport";
            this.Text = "Relatório de Movimentações de Saída";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMonthsYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
