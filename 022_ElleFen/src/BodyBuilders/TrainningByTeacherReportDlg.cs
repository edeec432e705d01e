/*
 * Report dialog that lists training plans prepared within a date range, optionally by one teacher.
 * GetFilter packs the period, the teacher's selected value and a readable summary of both into a
 * GenericFilter for the template named by GetTemplate.
 */
using System.Collections;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;

namespace ElleFen.BodyBuilders
{
    public partial class TrainningByTeacherReportDlg : DlgReportRazorBase
    {
        public TrainningByTeacherReportDlg()
        {
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");
        }

        protected override object GetFilter()
        {
            GenericFilter genericFilter = new GenericFilter
            {
                Values = new Hashtable {
          {"StartDate", dateRangeSelector1.StartDate},
          {"EndDate", dateRangeSelector1.EndDate},
          {"EmployeeId", ktbEmployee.SelectedValue},
                    {"ReportFilterText", GetFilterText()}
        }
            };
            return genericFilter;
        }

        private string GetFilterText()
        {
            // Uses the controls' display texts, not their values, so the summary shows the period
            // and the teacher name as the user sees them.
            return string.Format("Perído: {0}      Professor:{1}", dateRangeSelector1.Text, ktbEmployee.Text);
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart chart = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.TrainningByTeacherReport;
        }

    }
}
