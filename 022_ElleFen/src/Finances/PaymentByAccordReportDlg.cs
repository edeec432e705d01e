/*
 * Gathers the filter choices for a receipts report broken down by accord, product class and
 * product, and pairs them with its template. The constructor builds the controls and gives each of
 * the three lookup boxes a selected -1 placeholder. GetFilter reads those selections and the date
 * range into a GenericFilter each time it is called.
 */
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib;
using WebChartsLib.Html;

namespace ElleFen.Finances
{
    /// <summary>
    /// Relatórios de Receitas por Convenio
    /// </summary>
    public partial class PaymentByAccordReportDlg : DlgReportRazorBase
    {
        #region Contructors

        public PaymentByAccordReportDlg()
        {
            InitializeComponent();            
            LoadFilters();
        }

        #endregion

        #region Load Filters

        private void LoadFilters()
        {
            // Each placeholder is added before it is selected by its text, so a fresh dialog sends
            // -1 for ProductId, ProductClassId and AccordId until the user picks a row.
            ktbProduct.Items.Add(new KurupiTextItem("Todos", -1));
            ktbProduct.SelectItemByText("Todos");
            ktbProductClass.Items.Add(new KurupiTextItem("Todas", -1));
            ktbProductClass.SelectItemByText("Todas");
            ktbAccord.Items.Add(new KurupiTextItem("Todas", -1));
            ktbAccord.SelectItemByText("Todas");
        }

        #endregion

        #region Métodos Abstratos

        protected override object GetFilter()
        {
            // The date keys here are InitialDate and FinalDate, not the StartDate and EndDate used
            // by ExpenseReportDlg. IDs are converted by DataConvert.ToInt64 with 0 as the default
            // argument.
            var hashtable = new Hashtable
                {
                    {"AccordId", DataConvert.ToInt64(ktbAccord.SelectedValue, 0)},
                    {"ProductClassId", DataConvert.ToInt64(ktbProductClass.SelectedValue, 0)},
                    {"ProductId", DataConvert.ToInt64(ktbProduct.SelectedValue, 0)},
                    {"InitialDate", dateRangeSelector1.StartDate},
                    {"FinalDate", dateRangeSelector1.EndDate}
                };

            return new GenericFilter { Values = hashtable };
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        protected override string GetTemplate()
        {
            // This filter goes with the PaymentByAccordReport template from ReportsContainer.
            return ReportsContainer.PaymentByAccordReport;
        }

        #endregion
    }
}
