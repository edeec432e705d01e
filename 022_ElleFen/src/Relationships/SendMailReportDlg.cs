/*
 * Builds the filter panel for the mail-sending report. The constructor lays out the controls, then
 * fills the year, month, day, hour and status pickers with fixed items and sets their defaults.
 * GetFilter packs the chosen values as integers into a GenericFilter's hashtable, and GetTemplate
 * names the report template.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace ElleFen.Relationships
{
    public partial class SendMailReportDlg : DlgReportRazorBase
    {
        public SendMailReportDlg()
        {
            // InitializeComponent must run first, because LoadFilters adds items to the text boxes
            // it creates.
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {
            ktbYear.Items.Add(new KurupiTextItem("Todos", -1));
            ktbYear.Items.Add(new KurupiTextItem("Discriminar", -2));

            for (int i = 2010; i < 2040; i++)
            {
                ktbYear.Items.Add(new KurupiTextItem(i.ToString(), i));
            }
            // Selects the current year by matching its text, so a year outside the loop's range
            // finds no item.
            ktbYear.SelectItemByText(DateTime.Now.Year.ToString());

            ktbMonth.Items.Add(new KurupiTextItem("Todos", -1));
            ktbMonth.Items.Add(new KurupiTextItem("Discriminar", -2));

            // Month labels and values both come from MonthsConst, so the month value read back
            // later is whatever that table holds.
            foreach (object i in MonthsConst.Values)
            {
                ktbMonth.Items.Add(new KurupiTextItem(MonthsConst.GetNameByValue(i), i));
            }
            ktbMonth.SelectItemByText("Discriminar");

            ktbDay.Items.Add(new KurupiTextItem("Todos", -1));
            ktbDay.Items.Add(new KurupiTextItem("Discriminar", -2));

            for (int i = 1; i <= 31; i++)
            {
                ktbDay.Items.Add(new KurupiTextItem(i.ToString(), i));
            }

            ktbDay.SelectItemByText("Todos");

            ktbHour.Items.Add(new KurupiTextItem("Todas", -1));
            ktbHour.Items.Add(new KurupiTextItem("Discriminar", -2));

            for (int i = 1; i < 24; i++)
            {
                ktbHour.Items.Add(new KurupiTextItem(i.ToString(), i));
            }

            ktbHour.SelectItemByText("Todas");

            ktbStatus.FillWithEnum<EnumMailStatus>(null);
            ktbStatus.Items.Add(new KurupiTextItem("Todos", -1));
            ktbStatus.SelectItemByText("Todos");

        }

        protected override object GetFilter()
        {
            return new GenericFilter()
                {
                    Values = new Hashtable
                        {
                            {"Year", Convert.ToInt32(ktbYear.SelectedValue)},
                            {"Month", Convert.ToInt32(ktbMonth.SelectedValue)},
                            {"Day", Convert.ToInt32(ktbDay.SelectedValue)},
                            {"Hour", Convert.ToInt32(ktbHour.SelectedValue)},
                            {"Status", Convert.ToInt32(ktbStatus.SelectedValue)}
                        }
                };
        }

        protected override void OnBeforeGenerateReport()
        {
            var order = new WebChartsLib.Html.BarChart();

            var report = new SendMailReport();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.SendMailReport;
        }

    }
}
