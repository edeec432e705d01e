/*
 * Gathers the filter choices for an expense report and pairs them with its template. The
 * constructor builds the controls, sets the date type to its first entry and adds placeholder
 * choices to the two lookup boxes. GetFilter reads all controls at call time into a GenericFilter,
 * and GetTemplate names the ExpenseReport template.
 */
using System.Collections;
using System.Windows.Forms;
using ControlsLib.Date;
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
    /// Relatórios de Despesa
    /// </summary>
    public partial class ExpenseReportDlg : DlgReportRazorBase
    {        
        #region Variáveis

        private int _changeDate;

        #endregion

        #region Constructors

        public ExpenseReportDlg()
        {
            InitializeComponent();            
            // Index 0 picks the first listed date type, so DateType starts as 0 and becomes 1 only
            // for the second entry; this needs the items that InitializeComponent adds.
            cmbDateType.SelectedIndex = 0;
            LoadFilters();
        }

        #endregion

        #region Load Filters

        private void LoadFilters()
        {            
            // The -1 item is not a table row; while it stays selected, GetFilter sends
            // ChartOfAccountsId as -1.
            ktbChartAccount.Items.Add(new KurupiTextItem("Todos", -1));
            ktbChartAccount.SelectItemByText("Todos");

            ktbPaymentMethod.Items.Add(new KurupiTextItem("Todas", -1));
            // The two placeholders differ only by value, -1 and -2, and the default is the second,
            // so PaymentMethodId starts as -2.
            ktbPaymentMethod.Items.Add(new KurupiTextItem("Todas Exceto Caderneta", -2));
            ktbPaymentMethod.SelectItemByText("Todas Exceto Caderneta");
        }

        #endregion

        #region Métodos Abstratos

        protected override object GetFilter()
        {
            // Both IDs go through DataConvert.ToInt64 with 0 as the default argument, and DateType
            // carries the combo index rather than its text.
            var hashtable = new Hashtable
                {
                    {"StartDate", dateRangeSelector.StartDate},
                    {"EndDate", dateRangeSelector.EndDate},
                    {"ChartOfAccountsId", DataConvert.ToInt64(ktbChartAccount.SelectedValue, 0)},                    
                    {"PaymentMethodId", DataConvert.ToInt64(ktbPaymentMethod.SelectedValue, 0)},                    
                    {"Details", chbDetails.Checked},              
                    {"DateType", cmbDateType.SelectedIndex}
                };
            return new GenericFilter { Values = hashtable };
        }

        protected override void OnBeforeGenerateReport()
        {                     
            new BarChart();  
        }

        protected override string GetTemplate()
        {
            // The template comes from the shared ReportsContainer.
            return ReportsContainer.ExpenseReport;
        }

        #endregion
    }
}
