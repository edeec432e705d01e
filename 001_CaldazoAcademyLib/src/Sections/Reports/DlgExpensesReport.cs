/*
 * Builds the date range for the expenses report from either a month and year or two picked dates.
 * It writes the range, the generation time and the expense total for that range into the shared
 * ReportTransformer parameters. The expenses template is read from an embedded resource. Radio
 * buttons switch which filter controls are enabled, and the button calls the base class's
 * GenerateReport.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Reports;
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Reports
{
    /// <summary>
    /// Relatório de Gastos
    /// </summary>
    public partial class DlgExpensesReport : DlgReportBase
    {
        /// <summary>
        /// Constructor da classe
        /// </summary>
        public DlgExpensesReport()
        {
            // The pickers default to today's midnight and the year to the current year, overriding
            // the designer's fixed value.
            InitializeComponent();

            // Reseta os valores do filtro
            dtpStart.Value = DateTime.Now.Date;
            dtpEnd.Value = DateTime.Now.Date;
            numMonthsYear.Value = DateTime.Now.Year;
        }

        protected override void OnBeforeGenerateReport()
        {
            // Resgata o filtro informado pelo usuario e calcula os períodos
            DateTime start = Convert.ToDateTime(dtpStart.Text);
            DateTime end = Convert.ToDateTime(dtpEnd.Text);

            // For a custom period, an end on or after start becomes 23:59:59 of that day; an end
            // earlier than start is left unchanged at midnight.
            if (radMonth.Checked)
            {
                // Example: year 2012 and December give start 01/12/2012 00:00:00 and end
                // 31/12/2012 23:59:59.
                start = new DateTime((int)numMonthsYear.Value, (int)dtpMonth.Value.Month, 1);
                end = start.AddMonths(1).AddSeconds(-1);
            }
            else
            {
                // Pra garantir que vai haver resultado do SQL
                if (end >= start)
                    end = end.AddDays(1).AddSeconds(-1);
            }

            ReportTransformer.Instance.ReportParameters["currentDate"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            ReportTransformer.Instance.ReportParameters["startDate"] = start.ToString("dd/MM/yyyy HH:mm:ss");
            ReportTransformer.Instance.ReportParameters["endDate"] = end.ToString("dd/MM/yyyy HH:mm:ss");
            // The expense sum uses the same start and end written above.
            ReportTransformer.Instance.ReportParameters["total"] = String.Format("{0:C}", Convert.ToDouble(Deal.TotalExpensesFromDateInterval(start, end)));
        }

        protected override string GetTemplate()
        {
            string template = "";

            template = LoadTemplateFromResource("Caldazo.Academy.Lib.res.Reports.Expenses.irl");

            return template;
        }

        private void btGenerateReport_Click(object sender, EventArgs e)
        {
            GenerateReport();
        }

        private void UpdateGUIFilter()
        {
            // Enables the controls for the selected mode and disables the other mode's controls.
            dtpStart.Enabled = radPeriod.Checked;
            dtpEnd.Enabled = radPeriod.Checked;

            dtpMonth.Enabled = radMonth.Checked;
            numMonthsYear.Enabled = radMonth.Checked;
        }

        private void ReportOptions_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGUIFilter();
        }
    }
}
