/*
 * Sets up an income report dialog: the constructor builds the designer controls and then seeds the
 * product class, product and payment method boxes with negative-ID "all" entries. The overrides
 * hand the base report dialog a name-keyed filter built from the current control values, plus the
 * income report template.
 */
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections;
using System.Windows.Forms;
using WebChartsLib.Html;

namespace ElleFen.Finances
{
    public partial class IncomeReportDlg : DlgReportRazorBase
    {
        int _changeDate = 0;
        public IncomeReportDlg()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the lookup boxes it fills are created
            // there.
            LoadFilters();
        }

        private void LoadFilters()
        {
            ktbProductClass.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            ktbProductClass.SelectItemByText("Todas");

            ktbProduct.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbProduct.SelectItemByText("Todos");

            ktbPaymentMethod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            // The sentinel IDs -1 and -2 have no table row. The -2 entry is the default, so
            // payment method starts as -2 rather than -1.
            ktbPaymentMethod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas Exceto Caderneta", -2));
            ktbPaymentMethod.SelectItemByText("Todas Exceto Caderneta");
        }

        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter();
            filter.Values = new Hashtable();
            filter.Values.Add("StartDate", dateRangeSelector.StartDate);
            filter.Values.Add("EndDate", dateRangeSelector.EndDate);
            filter.Values.Add("ProductId", DataConvert.ToInt64(ktbProduct.SelectedValue));
            filter.Values.Add("ProductClassId", DataConvert.ToInt64(ktbProductClass.SelectedValue));
            filter.Values.Add("PaymentMethodId", DataConvert.ToInt64(ktbPaymentMethod.SelectedValue));
            filter.Values.Add("Details", chbDetails.Checked);
            filter.Values.Add("DeadlineCardDate", chkDeadlineDate.Checked);
            // The designer sets this picker to 1 Jan 1753, so that date is sent unless the user
            // changes it.
            filter.Values.Add("InitialCreateDate", dtpInitialCreateDate.Value);
            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart c = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.IncomeReport;
        }
    }
}
