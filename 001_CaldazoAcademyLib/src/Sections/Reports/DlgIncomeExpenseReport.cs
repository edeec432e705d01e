using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Reports;
using System;


namespace Caldazo.Academy.Lib.Sections.Reports
{
    /// <summary>
    /// Relatório de Gastos
    /// </summary>
    public partial class DlgIncomeExpenseReport : DlgReportBase
    {
        /// <summary>
        /// Constructor da classe
        /// </summary>
        public DlgIncomeExpenseReport()
        {
            InitializeComponent();

            // Resseta os valores do filtro
            dtpStart.Value = DateTime.Now.Date;
            // Start and end both begin as today at midnight; the end is widened to the end of its
            // day below.
            dtpEnd.Value = DateTime.Now.Date;
            numMonthsYear.Value = DateTime.Now.Year;
        }

        /// <summary>
        /// Writes into the shared ReportTransformer parameters that the template rendering reads.
        /// </summary>
        protected override void OnBeforeGenerateReport()
        {
            // Resgata o filtro informado pelo usuario e calcula os períodos
            DateTime start = Convert.ToDateTime(dtpStart.Text);
            // Short-format picker text parses to midnight of the chosen day using the current
            // culture.
            DateTime end = Convert.ToDateTime(dtpEnd.Text);

            // Month mode discards the parsed picker dates.
            if (radMonth.Checked)
            {
                // Only the month number is read from the picker; the year comes from
                // numMonthsYear.
                start = new DateTime((int)numMonthsYear.Value, (int)dtpMonth.Value.Month, 1);
                // The end is one second before the next month starts: February 2023 ends at
                // 28/02/2023 23:59:59.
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
            // Formatted as currency for the current culture, using the same start and end that are
            // printed.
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
