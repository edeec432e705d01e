/*
 * Builds the filter for the general attendance report. The constructor fills the activity list and
 * the fixed attendance modes, and each change of activity rebuilds the teacher list from the
 * employees tied to that activity. The teacher id the user picks is kept in a field, so a rebuild
 * can reselect that teacher if they still appear in the new list. GetFilter packs every control
 * value into a hashtable under fixed keys, and GetTemplate names the report template. The
 * attendance mode also decides whether the show-hours option is offered.
 */
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WebChartsLib.Html;

namespace ElleFen.PupilClasses
{
    public partial class GeneralPresencesFicheReportDlg : DlgReportRazorBase
    {
        /// <summary>
        /// Last teacher id picked by the user. It survives rebuilds of the teacher list, which
        /// replace every item object, so the choice is tracked by id rather than by item.
        /// </summary>
        private long _selectedTeacherId;

        public GeneralPresencesFicheReportDlg()
        {
            // The controls must exist before LoadFilters adds items to them.
            InitializeComponent();

            LoadFilters();

            // The picker shows only month and year, so this defaults the period to the current
            // month.
            dtpInitialDate.Value = DateTime.Now;
        }

        public long SelectedActivityId
        {
            // Write-only. It selects the activity whose Tag equals the given id; when no item
            // matches, the current selection is left as it is.
            set
            {
                var activity = ktbActivity.Items.Cast<KurupiTextItem>().FirstOrDefault(item => item.Tag.Equals(value));
                if (activity != null)
                {
                    ktbActivity.SelectedItem = activity;
                }
            }
        }

        private void LoadFilters()
        {
            foreach (var kurupiTextItem in GetPupilActivities())
            {
                this.ktbActivity.Items.Add(kurupiTextItem);
            }

            // Item 0 is always the "Todas" entry with id 0, because GetPupilActivities adds it
            // first, so the list starts on all activities.
            ktbActivity.SelectedItem = ktbActivity.Items[0];

            // The fixed modes carry ids -2, -1 and 0, and -2 is the default.
            // ktbFrequencyMode_SelectionChanged and GetFilter read these values.
            ktbFrequencyMode.Items.Add(new KurupiTextItem("Não marcar presença", -2));
            ktbFrequencyMode.Items.Add(new KurupiTextItem("Treino na musculação", -1));
            ktbFrequencyMode.Items.Add(new KurupiTextItem("Controles de acesso", 0));
            ktbFrequencyMode.SelectItemByText("Não marcar presença");
        }

        private List<KurupiTextItem> GetPupilActivities()
        {
            var activities = new List<KurupiTextItem>();
            activities.Add(new KurupiTextItem("Todas", 0));
            Activity.GetFromSchemeItemId(-1000L).ForEach(
                activity => activities.Add(new KurupiTextItem(activity.Name, activity.Id)));
            return activities;
        }

        private List<KurupiTextItem> GetTeachers()
        {
            var teachers = new List<KurupiTextItem>()
            {
                new KurupiTextItem("Todos", 0)
            };

            var data = Person.SelectAllEmployeePersons();
            // Only employees of the selected activity whose OfficeId is 1 are listed. Each name
            // comes from the person row whose ID matches the employee's PersonId.
            Employee.GetFromActivityId(this.ktbActivity.SelectedValue.ToInt64(), true).ForEach(employee =>
            {
                if (employee.OfficeId == 1L)
                {
                    var instructorName = data.Find(x => Convert.ToInt64(x["ID"]) == employee.PersonId)["NAME"].ToString();
                    teachers.Add(new KurupiTextItem(instructorName, employee.Id));
                }
            });

            List<KurupiTextItem> sortedTeachers = new List<KurupiTextItem>();
            sortedTeachers = teachers.GetRange(0, 1);
            sortedTeachers.AddRange(teachers.GetRange(1, teachers.Count - 1).OrderBy(x => x.Text));
            teachers = sortedTeachers;
            return teachers;
        }

        private void RefreshTeacherComboBox()
        {
            var teachers = GetTeachers();
            // Finds the remembered teacher in the new list before the items are replaced, so the
            // matching new item object can be selected. If that teacher is absent for the new
            // activity, this method sets no selection.
            var selectedTeacher = teachers.Where(x => x.Tag.ToInt64() == _selectedTeacherId).ToList();

            this.ktbTeacher.Items.Clear();
            teachers.ForEach(item => this.ktbTeacher.Items.Add(item));

            if (selectedTeacher.Count > 0)
            {
                this.ktbTeacher.SelectedItem = selectedTeacher[0];
            }
        }

        protected long GetSelectedTeacherId()
        {
            return this.ktbTeacher.SelectedValue.ToInt64();
        }

        private void ktbTeacher_SelectionChanged(object sender, EventArgs e)
        {
            this._selectedTeacherId = GetSelectedTeacherId();
        }

        private void ktbActivity_SelectionChanged(object sender, EventArgs e)
        {
            RefreshTeacherComboBox();
        }

        protected override object GetFilter()
        {
            return new GenericFilter()
            {
                Values = new System.Collections.Hashtable
                {
                    {"TeacherId", ktbTeacher.SelectedValue.ToInt64()},
                    {"ActivityId", ktbActivity.SelectedValue.ToInt64()},
                    {"InitialDate", this.dtpInitialDate.Value },
                    {"FrequencyMode", Convert.ToInt32(ktbFrequencyMode.SelectedValue) },
                    {"HidePupilsWithNoScheme", this.chkHidePupilsWithNoScheme.Checked },
                    {"ShowHours", this.chkShowHoursOnMark.Checked },
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart barChart = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.GeneralPresencesFicheReport;
        }

        private void ktbFrequencyMode_SelectionChanged(object sender, EventArgs e)
        {
            // Mode -2 unchecks and hides the hours option, so the filter sends ShowHours false.
            // Any other mode shows it again and checks it, overriding an earlier uncheck.
            if(Convert.ToInt32(ktbFrequencyMode.SelectedValue) == -2)
            {
                this.chkShowHoursOnMark.Checked = false;
                this.chkShowHoursOnMark.Visible = false;
            }
            else
            {
                this.chkShowHoursOnMark.Checked = true;
                this.chkShowHoursOnMark.Visible = true;
            }
        }
    }
}
