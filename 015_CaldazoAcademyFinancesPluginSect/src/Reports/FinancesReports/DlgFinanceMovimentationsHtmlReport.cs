/*
 * A WinForms dialog that collects a month, a year and an optional employee, and gives the Razor
 * report base class a filter and a template built from them. LoadFilters fills the year and month
 * lists when the dialog is built. GetFilter and the date helpers turn the selected indexes back
 * into numbers, so the list order and that arithmetic must stay in step.
 */
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsLib;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using System.Collections;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using WebChartsLib.Html;
using System.Globalization;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.FinancesReports
{
	public class DlgFinanceMovimentationsHtmlReport : DlgReportRazorBase
    {
		private System.ComponentModel.IContainer components = null;
        private Label label3;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbEmployeeName;
        private ComboBox cmbMonth;
        private ComboBox cmbYear;
        private Label label4;
        private Label label1;
        #region Constructor

        public DlgFinanceMovimentationsHtmlReport()
        {
            InitializeComponent();

            LoadFilters();
        }

        #endregion
        
        #region Methods
        private void LoadFilters()
        {
            // Item i holds the year 2000+i, zero-padded to two digits (5 gives "2005"), and the
            // list runs to at least 2030 or to the current year if that is later.
            for (var i = 0; i <= Math.Max(30, DateTime.Now.Year - 2000); i++)
            {
                this.cmbYear.Items.Add("20" + (i.ToString(CultureInfo.InvariantCulture)).PadLeft(2, '0'));
            }
            // The index is the current year minus 2000, because of the layout above: 2024 selects
            // index 24.
            this.cmbYear.SelectedIndex = (DateTime.Now.Year - 2000);

            for (var i = 0; i <= 11; i++)
            {
                // new DateTime() is January of year 1, so adding i months gives month i+1, shown
                // by its full name in the current culture.
                this.cmbMonth.Items.Add(new DateTime().AddMonths(i).ToString("MMMM"));
            }
            this.cmbMonth.SelectedIndex = (DateTime.Now.Month - 1);
        }

        /// <summary>
        /// Returns 0 when no employee is chosen, so the filter always carries a numeric EmployeeId.
        /// </summary>
        protected long GetSelectedEmployeePersonId()
        {
            if (this.htbEmployeeName.SelectedValue != null)
            {
                return Convert.ToInt64(this.htbEmployeeName.SelectedValue);
            }

            return 0;
        }

        protected DateTime GetFinalDate()
        {
            // Month index 1 and year "2024" give "2/2024", which resolves to 1 Feb 2024. Adding
            // one month and subtracting 1 ms gives 29 Feb 2024 23:59:59.999.
            DateTime dt = Convert.ToDateTime(((this.cmbMonth.SelectedIndex + 1) + "/" + this.cmbYear.SelectedItem));
            DateTime dtStart = Convert.ToDateTime(dt.ToString("MM/yyyy"));
            return dtStart.AddMonths(1).AddMilliseconds(-1);
        }

        protected DateTime GetInitialDate()
        {
            // Builds day/month/year text such as "01/2/2024" and parses it under the current
            // culture.
            return Convert.ToDateTime("01/" + (this.cmbMonth.SelectedIndex + 1) + "/" + this.cmbYear.SelectedItem);
        }
    
        protected override object GetFilter()
        {
            // Month index 0 becomes 1, and year index 24 becomes 2024.
            return new GenericFilter()
            {
                Values = new Hashtable
                {
                    {"EmployeeId", GetSelectedEmployeePersonId()},
                    {"Month", this.cmbMonth.SelectedIndex + 1},
                    {"Year", this.cmbYear.SelectedIndex + 2000},
                    {"Date", DateTime.Now.DayOfWeek + " - " + DateTime.Now.ToString("dd/MM/yyyy")}
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart bc = new BarChart();
        }

        protected override string GetTemplate()
        {
            return RazorReports.FinanceMovimentationsHtmlReport;
        }
        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label3 = new System.Windows.Forms.Label();
            this.htbEmployeeName = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.report_321;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(229, 13);
            this.lblDescription.Text = "Relação completa de Todas as Movimentações";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(222, 13);
            this.lblTitle.Text = "Relatório de Todas as Movimentações";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbMonth);
            this.pnlFilter.Controls.Add(this.cmbYear);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.htbEmployeeName);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(173, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Funcionário";
            // 
            // htbEmployeeName
            // 
            this.htbEmployeeName.Blocked = false;
            this.htbEmployeeName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbEmployeeName.DataFieldOrderBy = "";
            this.htbEmployeeName.DataFieldText = "PER.NAME";
            this.htbEmployeeName.DataFieldValue = "E.ID";
            this.htbEmployeeName.DontProcessValidating = false;
            this.htbEmployeeName.DontValidate = false;
            this.htbEmployeeName.IsDigits = false;
            this.htbEmployeeName.IsDropDown = true;
            this.htbEmployeeName.Limit = 20;
            this.htbEmployeeName.Location = new System.Drawing.Point(176, 29);
            this.htbEmployeeName.MaxTextLength = 2147483647;
            this.htbEmployeeName.Name = "htbEmployeeName";
            this.htbEmployeeName.QuerySQL = "SELECT E.ID, PER.* FROM EMPLOYEE E INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID)" +
    " WHERE E.OFFICE_ID<>1";
            this.htbEmployeeName.SelectedItem = null;
            this.htbEmployeeName.ShowPopDown = true;
            this.htbEmployeeName.Size = new System.Drawing.Size(218, 21);
            this.htbEmployeeName.TabIndex = 14;
            // 
            // cmbMonth
            // 
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.Location = new System.Drawing.Point(15, 29);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(71, 21);
            this.cmbMonth.TabIndex = 54;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new System.Drawing.Point(95, 29);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(71, 21);
            this.cmbYear.TabIndex = 53;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(92, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 52;
            this.label4.Text = "Ano";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Mês";
            // 
            // DlgFinanceMovimentationsHtmlReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(613, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgFinanceMovimentationsHtmlReport";
            this.Text = "Relatório de Movimentações";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
