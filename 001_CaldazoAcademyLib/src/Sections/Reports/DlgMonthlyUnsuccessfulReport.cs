using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
namespace Caldazo.Academy.Lib.Sections.Reports
{
    public partial class DlgMonthlyUnsuccessfulReport : DlgReportBase
    {
        /// <summary>
        /// Contrutor
        /// </summary>
        public DlgMonthlyUnsuccessfulReport()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// Evento do botão Gerar Relatório.
        /// </summary>
        protected override void OnBeforeGenerateReport()
        {
        
            // Only the date is passed, without time, under the key "fiche.currentDate" rather than
            // the "currentDate" used by the incomes report.
            ReportTransformer.Instance.ReportParameters["fiche.currentDate"] = DateTime.Now.Date.ToString("dd/MM/yyyy");
 

            return;
        }

        /// <summary>
        /// Carrega o template do relatório
        /// </summary>
        /// <returns>O texto do template montado</returns>
        protected override string GetTemplate()
        {
            string strXml = "";
            // The resource name must match the embedded template's full name, namespace included.
            strXml = base.LoadTemplateFromResource("Caldazo.Academy.Lib.res.Reports.MonthlyUnsuccessful.irl");
            return strXml;
        }

        /// <summary>
        /// Evento do botão gerar relatário.
        /// </summary>
        private void btGenerateReport_Click(object sender, EventArgs e)
        {
            // This dialog has no filter controls, so generation needs nothing but the date set in
            // OnBeforeGenerateReport.
            base.GenerateReport();
        }

        /// <summary>
        /// Atualiza a GUI de acordo com o filtro a ser exibido.
        /// </summary>
        private void UpdateGUIFilter()
        {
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
