/*
 * Dialog for the cashier history report: its button starts the base class's report generation, and
 * the overrides supply the embedded template and a print-date parameter.
 */
using System;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Reports;

namespace Caldazo.Academy.Lib.Sections.Reports {
    public partial class DlgCashierHistoryReport : DlgReportBase {



        public DlgCashierHistoryReport() {
            InitializeComponent();
        }

        #region Events
        protected override void OnBeforeGenerateReport() {
            // Uses a 24-hour clock, and writes to the shared singleton's parameters, so it
            // replaces any earlier printDate value.
            ReportTransformer.Instance.ReportParameters["printDate"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
        }
        #endregion

        #region Métodos
        #endregion

		#region Funções
		protected override String GetTemplate() {
			return LoadTemplateFromResource("Caldazo.Academy.Lib.res.Reports.CashierHistory.irl");
		}
		#endregion

        #region Eventos
        private void btGenerateReport_Click(object sender, EventArgs e) {
            GenerateReport();
        }
		#endregion

		#region GUI
		private void UpdateGUIFilter()
		{
			
		}
		#endregion
    }
}
