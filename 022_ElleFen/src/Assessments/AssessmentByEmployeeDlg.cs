/*
 * Report dialog that lists physical assessments within a date range, optionally limited to one
 * evaluator. The constructor seeds the evaluator box with an "all" entry. GetFilter packs the
 * chosen period and employee id into a GenericFilter, and GetTemplate names the report template to
 * render.
 */
using System.Collections;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib;

namespace ElleFen.Assessments
{
    public partial class AssessmentByEmployeeDlg : DlgReportRazorBase
    {
        public AssessmentByEmployeeDlg()
        {
            InitializeComponent();
            this.LoadFilters();
        }

        private void LoadFilters()
        {
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");
        }

        protected override object GetFilter()
        {
            var filter = new GenericFilter
            {
                Values = new Hashtable {
          {"StartDate", dateRangeSelector1.StartDate},
          {"EndDate", dateRangeSelector1.EndDate},
          {"EmployeeId", DataConvert.ToInt64(ktbEmployee.SelectedValue)}
        }
            };
            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.AssessmentByEmployee;
        }
    }
}
