using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using ElleFen.Persons;
using ElleFen.Visitors;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    /// <summary>
    /// Página de relatórios de visitantes.
    /// </summary>
    [ReportPage("Relatórios", "Visitantes")]
    [PermissionRequired(@"Secretaria\Relatórios\Visualizar Seção Relatórios de Visitantes")]
    public partial class VisitorsReportPage : ReportPageUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisitorsReportPage"/> class.
        /// </summary>
        public VisitorsReportPage()
        {
            // Set before InitializeComponent, with the same value PersonsReportPage uses.
            ListPosition = 5;
            InitializeComponent();
        }

        /// <summary>
        /// Validates the fields.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateFields()
        {
            // This page has no input fields, so there is nothing to reject.
            return true;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            
        }

        /// <summary>
        /// Ons the log history link clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void OnLogHistoryLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The designer binds this handler to lnkVisitors. Going through Evaluate applies the
            // Relação de Visitantes permission on ViewVisitorsReport.
            Expression<Action> viewVisitorsReportExpression = () => ViewVisitorsReport();
            SingletonPattern<PermissionManager>.Instance.Evaluate(viewVisitorsReportExpression);
        }

        /// <summary>
        /// View visitors report
        /// </summary>
        [PermissionRequired(@"Secretaria\Relatórios\Visitantes\Relação de Visitantes")]
        public void ViewVisitorsReport()
        {
            var reportDlg = new VisitorsReportDlg
            {

            };

            // Shown modeless and not disposed here, so the page stays usable while the report is
            // open.
            reportDlg.Show();
        }
    }
}
