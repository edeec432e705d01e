using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
namespace Caldazo.Academy.Lib.Sections.Reports
{
    public partial class DlgIncomesReport : DlgReportBase
    {
        /// <summary>
        /// Contrutor
        /// </summary>
        public DlgIncomesReport()
        {
            InitializeComponent();

            // Iniciando as datas dos seletores
            dtpStart.Value = DateTime.Now.Date;
            dtpEnd.Value = DateTime.Now.Date;
            // The designer default year is replaced by the current one, so the monthly filter
            // opens on this year.
            numMonthsYear.Value = DateTime.Now.Year;
            
                    
        }

        /// <summary>
        /// Evento do botão Gerar Relatório.
        /// </summary>
        protected override void OnBeforeGenerateReport()
        {
            // Read from the pickers' short-format text, which drops any time part; in monthly mode
            // both values are replaced below.
            DateTime dtStart = Convert.ToDateTime(dtpStart.Text);
            DateTime dtEnd = Convert.ToDateTime(dtpEnd.Text);

            if (radMonth.Checked)
            {
                // Only the month of dtpMonth is used; the year always comes from numMonthsYear and
                // the day is always 1.
                dtStart = new DateTime((int)numMonthsYear.Value, dtpMonth.Value.Month, 1);
                // Last second of the month, e.g. March 2011 gives 01/03/2011 00:00:00 to
                // 31/03/2011 23:59:59.
                dtEnd = dtStart.AddMonths(1).AddSeconds(-1);
            }

            if (!radMonth.Checked)
            {
                // The end day is included up to its last second, e.g. 10/05/2011 becomes
                // 10/05/2011 23:59:59.
                dtEnd = dtEnd.AddDays(1).AddSeconds(-1);
            }

            ReportTransformer.Instance.ReportParameters["currentDate"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            ReportTransformer.Instance.ReportParameters["startDate"] = dtStart.ToString("dd/MM/yyyy HH:mm:ss");
            ReportTransformer.Instance.ReportParameters["endDate"] = dtEnd.ToString("dd/MM/yyyy HH:mm:ss");
            // The total covers the same interval as the dates above and is formatted as currency
            // in the current culture.
            ReportTransformer.Instance.ReportParameters["total"] = string.Format("{0:C}", Convert.ToDouble(Deal.TotalIncomesFromDateInterval(dtStart, dtEnd)));

            return;
        }

        /// <summary>
        /// Carrega o template do relatório
        /// </summary>
        /// <returns>O texto do template montado</returns>
        protected override string GetTemplate()
        {
            string strXml = "";
            strXml = base.LoadTemplateFromResource("Caldazo.Academy.Lib.res.Reports.Incomes.irl");
            return strXml;
        }

        /// <summary>
        /// Evento do botão gerar relatário.
        /// </summary>
        private void btGenerateReport_Click(object sender, EventArgs e)
        {
            base.GenerateReport();
        }

        /// <summary>
        /// Atualiza a GUI de acordo com o filtro a ser exibido.
        /// </summary>
        private void UpdateGUIFilter()
        {
            dtpStart.Enabled = radPeriod.Checked;
            dtpEnd.Enabled = radPeriod.Checked;
            dtpMonth.Enabled = radMonth.Checked;
            numMonthsYear.Enabled = radMonth.Checked;
        }

        /// <summary>
        /// Evento a ser executado ao mudar o estado de um rádio button.
        /// </summary>
        private void ReportOptions_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGUIFilter();
        }
    }
}
