using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace ElleFen.Relationships
{
    public partial class TrialsReportDlg : DlgReportRazorBase
    {
        public TrialsReportDlg()
        {
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {
            // The employee and pupil boxes fill from their SQL queries, so this -1 item is their
            // only fixed entry and their default.
            ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            ktbStatus.FillWithEnum<EnumPupilStatus>(null);
            ktbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbStatus.SelectItemByText("Todos");

            ktbPupils.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbPupils.SelectItemByText("Todos");

        }

        protected override object GetFilter()
        {
            return new GenericFilter()
                {
                    Values = new Hashtable
                        {
                            {"StartDate", dateRangeSelector1.StartDate},
                            {"EndDate", dateRangeSelector1.EndDate},
                            {"EmployeeId", DataConvert.ToInt64(ktbEmployee.SelectedValue,0)},
                            {"PupilId", DataConvert.ToInt64(ktbPupils.SelectedValue,0)},
                            {"RangeDateString",dateRangeSelector1.Text},
                            {"EmployeeName", ktbEmployee.Text},
                            {"PupilName", ktbPupils.Text},
                            {"PupilStatus", DataConvert.ToInt32(ktbStatus.SelectedValue,0)},
                            {"StatusName",ktbStatus.Text}
                        }
                };
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.TrialsReport;
        }
    }
}
