/*
 * Turns the monthly or custom-period filter into a start/end pair and stores it, with the income
 * total for that range, as parameters on the shared ReportTransformer instance. The income
 * template is then loaded from an embedded resource. Radio buttons toggle which controls are
 * editable, and the button hands off to the base class's GenerateReport.
 */
using System;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Reports;

namespace Caldazo.Academy.Lib.Sections.Reports
{
    /// <summary>
    /// Relatório de fechamento do caixa
    /// </summary>
    public partial class DlgCloseCashierReport : DlgReportBase
    {
        /// <summary>
        /// Constructor da classe
        /// </summary>
        public DlgCloseCashierReport()
        {
            // Both date pickers start at today's midnight and the year box at the current year,
            // replacing the designer's fixed year.
            InitializeComponent();

            // Resseta os valores do filtro
            dtpStart.Value = DateTime.Now.Date;
            dtpEnd.Value = DateTime.Now.Date;
            numMonthsYear.Value = DateTime.Now.Year;
        }

        protected override void OnBeforeGenerateReport()
        {
            // Resgata o filtro informado pelo usuario e calcula os períodos
            DateTime start = Convert.ToDateTime(dtpStart.Text);
            DateTime end = Convert.ToDateTime(dtpEnd.Text);

            // In period mode, an end on or after start is stretched to 23:59:59 of its day so
            // entries on that day count; an end before start stays at midnight.
            if (radMonth.Checked)
            {
                // Month mode ignores the pickers' dates: year 2011 with February gives 01/02/2011
                // 00:00:00 to 28/02/2011 23:59:59, one second before the next month.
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
            // The total is formatted as currency in the current culture.
            ReportTransformer.Instance.ReportParameters["total"] = String.Format("{0:C}", Convert.ToDouble(Deal.TotalIncomesFromDateInterval(start, end)));
        }

        protected override string GetTemplate()
        {
            string template = "";

            template = LoadTemplateFromResource("Caldazo.Academy.Lib.res.Reports.Incomes.irl");

            return template;
        }

        private void btGenerateReport_Click(object sender, EventArgs e)
        {
            GenerateReport();
        }

        private void UpdateGUIFilter()
        {
            // Only the controls of the checked mode stay editable; both radio buttons share this
            // handler.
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
