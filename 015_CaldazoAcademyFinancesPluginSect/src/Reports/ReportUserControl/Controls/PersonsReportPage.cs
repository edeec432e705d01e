using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using ElleFen.Persons;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    /// <summary>
    /// Página de relatórios de pessoas.
    /// </summary>
    [ReportPage("Relatórios", "Pessoas")]
    [PermissionRequired(@"Secretaria\Relatórios\Visualizar Seção Relatórios de Pessoas")]
    public partial class PersonsReportPage : ReportPageUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersonsReportPage"/> class.
        /// </summary>
        public PersonsReportPage()
        {
            // Set before InitializeComponent, with the same value VisitorsReportPage uses.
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
            // The designer binds this handler to lnkAccessControl. Evaluate runs
            // ViewVisitorsReport, which needs the Controle de Acesso permission, not a visitors
            // one.
            Expression<Action> viewVisitorsReportExpression = () => ViewVisitorsReport();
            SingletonPattern<PermissionManager>.Instance.Evaluate(viewVisitorsReportExpression);
        }

        /// <summary>
        /// View visitors report
        /// </summary>
        [PermissionRequired(@"Secretaria\Relatórios\Pessoas\Controle de Acesso")]
        public void ViewVisitorsReport()
        {
            var reportDlg = new TicketAccessReportDlg
                                {
                                    
                                };

            // Shown modeless and not disposed here, so the page stays usable while the report is
            // open.
            reportDlg.Show();
        }

        private void lnkAccessRason_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The designer binds this handler to lnkAccessRason. ViewAccessRasonReport needs the
            // manual-release permission.
            Expression<Action> viewVisitorsReportExpression = () => ViewAccessRasonReport();
            SingletonPattern<PermissionManager>.Instance.Evaluate(viewVisitorsReportExpression);
        }

        /// <summary>
        /// View visitors report
        /// </summary>
        [PermissionRequired(@"Secretaria\Relatórios\Pessoas\Liberação Manual de Acesso")]
        public void ViewAccessRasonReport()
        {
            var reportDlg = new AccessRasonsReportDlg
            {
                               
            };

            // Shown modeless and not disposed here.
            reportDlg.Show();
        }
    }
}
