using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using System;
using System.Collections;

namespace ElleFen.Pupils
{
    public partial class PupilStatusHistoryReportDlg : DlgReportRazorBase
    {

        public PupilStatusHistoryReportDlg()
        {
            // Must come first, because it creates the ktbSituation control that LoadFilters fills.
            InitializeComponent();

            LoadFilters();
        }


        private void LoadFilters()
        {
            // The situation values are -1, 0 and 11. The selected value goes into the filter
            // unchanged under "Situation".
            ktbSituation.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbSituation.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Somente ativados no período", 0));
            ktbSituation.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Somente desativados no período", 11));

            ktbSituation.SelectItemByText("Todos");
        }



        protected override void OnBeforeGenerateReport()
        {
        }

        private void OnLoad(object sender, EventArgs e)
        {
        }








        protected override object GetFilter()
        {
            DateTime start = this.dateRangeSelector1.StartDate;
            DateTime end = this.dateRangeSelector1.EndDate;

            GenericFilter f = new GenericFilter();
            Hashtable ht = new Hashtable();

            ht.Add("StartDate", start);
            ht.Add("EndDate", end);
            ht.Add("Situation", this.ktbSituation.SelectedValue);
            ht.Add("Details", this.chbDetails.Checked);
            ht.Add("ContactDetails", this.chkContactDetails.Checked);


            f.Values = ht;

            return f;
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.PupilStatusHistoryReport;
        }


    }
}
