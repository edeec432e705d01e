/*
 * Sets up the filters for a report of employee contacts with pupils and returns them as a
 * GenericFilter for the PersonContactsReport template. Each filter box starts on an "all" entry
 * whose value is -1.
 */
using ControlsLib.Date;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections;
using System.Windows.Forms;

namespace ElleFen.Relationships
{
    public partial class PersonContactsReportDlg : DlgReportRazorBase {
        public PersonContactsReportDlg() {
            InitializeComponent();

            LoadFilters();
        }

        private void LoadFilters() {
            // The "all" entry is selected by its text, so its label must match the text used in
            // the select call.
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            // The enum values come first, then the "all" entry is appended after them and
            // selected.
            ktbStatus.FillWithEnum<EnumPupilStatus>();
            ktbStatus.Items.Add(new KurupiTextItem("Todos", -1));
            ktbStatus.SelectItemByText("Todos");

            ktbPupils.Items.Add(new KurupiTextItem("Todos", -1));
            ktbPupils.SelectItemByText("Todos");
        }

        /// <summary>
        /// Ids and display texts are both passed, and an id that fails to convert becomes 0.
        /// Nothing is saved here, so each opening starts from "all" again.
        /// </summary>
        protected override object GetFilter() {
            GenericFilter filters = new GenericFilter {
                Values = new Hashtable {
                    {"StartDate", dateRangeSelector1.StartDate},
                    {"EndDate", dateRangeSelector1.EndDate},
                    {"EmployeeId", DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L)},
                    {"PupilId", DataConvert.ToInt64(ktbPupils.SelectedValue, 0L)},
                    {"RangeDateString", dateRangeSelector1.Text},
                    {"EmployeeName", ktbEmployee.Text},
                    {"PupilName", ktbPupils.Text},
                    {"PupilStatus", DataConvert.ToInt32( ktbStatus.SelectedValue, 0)},
                    {"StatusName", ktbStatus.Text}
                }
            };

            return filters;
        }

        protected override string GetTemplate() {
            return ReportsContainer.PersonContactsReport;
        }
    }
}
