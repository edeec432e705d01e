/*
 * Builds the filter panel for the presence report and turns its choices into a report filter. The
 * constructor inserts a settings menu item into the toolbar and fills the teacher, activity, room,
 * level, start-time and day-of-week combos, each led by an "all" entry. Picking a teacher stores
 * its id and rebuilds the activity list for that teacher. Picking an activity stores its id so the
 * choice survives later rebuilds. GetFilter packs the chosen ids, the calendar month from the date
 * picker and the absences flag into a GenericFilter hashtable, and GetTemplate names the Razor
 * template for the DlgReportRazorBase overrides.
 */
using BarcodeLib.Symbologies;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.ComboBox;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilClassReports
{
    public partial class DlgPresenceReport : DlgReportRazorBase
    {
        #region Attributes
        /// <summary>
        /// Both ids start at 0, which equals the id of the "all" entries, so the first refresh of
        /// each combo finds and selects that entry.
        /// </summary>
        private Int64 _selectedTeacherId;
        private Int64 _selectedActivityId;
        #endregion

        #region Constructor
        public DlgPresenceReport()
        {
            InitializeComponent();
            // Item and separator are both inserted at index 3, so the separator inserted second
            // lands before the menu item and pushes it to index 4.
            var tsmConfig = new ToolStripMenuItem("Configurações");
            toolBar.Items.Insert(3, tsmConfig);
            tsmConfig.Click += OnItemConfigClick;
            toolBar.Items.Insert(3, new ToolStripSeparator());
            LoadFilters();
        }
        #endregion

        #region Events
        private void OnCmbTeacherSelectedValueChanged(object sender, EventArgs e)
        {
            // The id must be stored before the refresh, because GetPupilActivities queries
            // activities by _selectedTeacherId.
            _selectedTeacherId = GetSelectedTeacherId();
            RefreshActivityComboBox();
        }

        private void OnCmbActivitySelectedValueChanged(object sender, EventArgs e)
        {
            // Kept so RefreshActivityComboBox can reselect this activity after a teacher change
            // rebuilds the list.
            _selectedActivityId = GetSelectedActivityId();
        }

        private void OnItemConfigClick(object sender, EventArgs e)
        {
            // The using block disposes the settings dialog once its modal call returns.
            using (DlgPresenceReportConfig dlgPresenceConfig = new DlgPresenceReportConfig())
            {
                dlgPresenceConfig.ShowDialog();
            }
        }
        #endregion

        #region Methods
        private void LoadFilters()
        {
            // Teachers are loaded before activities because the activity query depends on the
            // teacher id.
            RefreshTeacherComboBox();
            RefreshActivityComboBox();
            var rooms = Room.SelectAll();
            var cboItem = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbRoom.Items.Add(cboItem);

            foreach (var room in rooms)
            {
                cboItem = new ComboBoxItem { Id = room.Id, Text = room.Description };
                cmbRoom.Items.Add(cboItem);
            }
            cmbRoom.SelectedIndex = 0;

            var classLevels = ClassLevel.SelectAll();
            cboItem = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbClassLevel.Items.Add(cboItem);

            foreach (var classLevel in classLevels)
            {
                cboItem = new ComboBoxItem { Id = classLevel.Id, Text = classLevel.Description };
                cmbClassLevel.Items.Add(cboItem);
            }
            cmbClassLevel.SelectedIndex = 0;

            var initialTimeTables = PupilClass.GetAllInitialTimeTables(1);
            cboItem = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbInitialTimeTable.Items.Add(cboItem);

            for (int i = 0; i < initialTimeTables.Tables[0].Rows.Count; i++)
            {
                // Id keeps the raw column value, while the text shows only hours and minutes, e.g.
                // a 14:30 start shows as "14:30".
                cboItem = new ComboBoxItem { Id = initialTimeTables.Tables[0].Rows[i]["INITIAL_TIMETABLE"], Text = Convert.ToDateTime(initialTimeTables.Tables[0].Rows[i]["INITIAL_TIMETABLE"]).ToString("HH:mm") };
                cmbInitialTimeTable.Items.Add(cboItem);
            }
            cmbInitialTimeTable.SelectedIndex = 0;

            // Day ids are strings: empty for all, a comma list for the day groups, and a single
            // day number for each single day; GetFilter passes them on unchanged.
            cboItem = new ComboBoxItem { Id = string.Empty, Text = "Todos" };
            cmbDayOfWeek.Items.Add(cboItem);

            cboItem = new ComboBoxItem { Id = "1,3,5", Text = "Seg Qua Sex" };
            cmbDayOfWeek.Items.Add(cboItem);

            cboItem = new ComboBoxItem { Id = "2,4", Text = "Ter Qui" };

            cmbDayOfWeek.Items.Add(cboItem);
            foreach (var day in DaysOfWeekConst.Values)
            {
                cboItem = new ComboBoxItem { Id = ((int)day).ToString(), Text = DaysOfWeekConst.GetNameByValue(day) };
                cmbDayOfWeek.Items.Add(cboItem);
            }

            cmbDayOfWeek.SelectedIndex = 0;
            // Replaces the fixed date set in the designer, so the report opens on the current
            // month.
            dtpInitialDate.Value = DateTime.Now;
        }

        private void RefreshTeacherComboBox()
        {
            var teacherItems = this.GetTeachers();
            // The match is looked up before rebinding, so a previous selection can be restored on
            // the new item list.
            var teacherItem = teacherItems.Find(x => Convert.ToInt64(x.Id) == _selectedTeacherId);
            
            cmbTeacher.DataSource = teacherItems;
            if (teacherItem != null)
            {
                cmbTeacher.SelectedItem = teacherItem;
            }
        }

        private Int64 GetSelectedActivityId()
        {
            // No ValueMember is set, so SelectedValue is the ComboBoxItem itself, which makes this
            // cast valid.
            ComboBoxItem activityoboItem = (ComboBoxItem) cmbActivity.SelectedValue;
            return Convert.ToInt64(activityoboItem.Id);
        }

        private void RefreshActivityComboBox()
        {
            var activities = GetPupilActivities();
            var activity = activities.Find(x => Convert.ToInt64(x.Id) == _selectedActivityId);

            cmbActivity.DataSource = activities;
            if (activity != null)
            {
                cmbActivity.SelectedItem = activity;
            }
        }

        private List<ComboBoxItem> GetPupilActivities()
        {
            var activities = new List<ComboBoxItem>
                                 {
                                     new ComboBoxItem("Todas",0)
                                 };

            // Adds one entry for each activity that Activity.SelectWhenHavePupilClass returns for
            // the stored teacher id, after the leading "Todas" entry.
            Activity.SelectWhenHavePupilClass(_selectedTeacherId)
                .ForEach(activity => activities.Add(new ComboBoxItem(activity.Name, activity.Id)));
            return activities;
        }

        private Int64 GetSelectedTeacherId()
        {
            ComboBoxItem cboItem = (ComboBoxItem) cmbTeacher.SelectedValue;
            return Convert.ToInt64(cboItem.Id);
        }

        private List<ComboBoxItem> GetTeachers()
        {
            var employeeItems = new List<ComboBoxItem>
                                 {
                                     new ComboBoxItem("Todos",0)
                                 };
            var persons = Person.SelectAllEmployeePersons();
            Employee.GetFromActivityId(0L, false).ForEach(employee =>
            {
                // Only employees whose OfficeId is 1 become teacher entries; each name is taken
                // from the person row whose ID matches the employee's PersonId.
                if (employee.OfficeId == 1L)
                {
                    var personName = persons.Find(x => Convert.ToInt64(x["ID"]) == employee.PersonId)["NAME"].ToString();
                    employeeItems.Add(new ComboBoxItem(personName, employee.Id));
                }
            });
            var teacherItems = employeeItems.GetRange(0, 1);
            teacherItems.AddRange(employeeItems.GetRange(1, employeeItems.Count - 1).OrderBy(x => x.Text));
            return teacherItems;
        }

        private DateTime GetFinalDate()
        {
            var initDate = dtpInitialDate.Value;
            // Formatting as month/year and parsing back drops day and time, e.g. 18 Feb 2013 gives
            // "02/2013", which parses to 1 Feb 2013 00:00.
            var initMonthYearDate = Convert.ToDateTime(initDate.ToString("MM/yyyy"));
            // One month later minus one millisecond closes the month, e.g. 1 Feb 2013 becomes 28
            // Feb 2013 23:59:59.999.
            var finalDate = initMonthYearDate.AddMonths(1).AddMilliseconds(-1);
            return finalDate;
        }

        private DateTime GetInitialDate()
        {
            // Same month-start result as in GetFinalDate, so the two dates always bound the same
            // calendar month.
            return Convert.ToDateTime(dtpInitialDate.Value.ToString("MM/yyyy"));
        }
        #endregion

        #region Overridable Methods
        protected override object GetFilter()
        {
            var initialTimeTable = Convert.ToString(((ComboBoxItem)cmbInitialTimeTable.SelectedItem).Id);

            return new GenericFilter
            {
                Values = new Hashtable
                             {
                                {"ActivityId", Convert.ToInt64(((ComboBoxItem) cmbActivity.SelectedItem).Id)},
                                {"EmployeeId", Convert.ToInt64(((ComboBoxItem) cmbTeacher.SelectedItem).Id)},
                                {"RoomId", Convert.ToInt64(((ComboBoxItem) cmbRoom.SelectedItem).Id)},
                                {"DayOfWeek", ((ComboBoxItem)cmbDayOfWeek.SelectedItem).Id.ToString()},
                                {"LevelId", Convert.ToInt64(((ComboBoxItem) cmbClassLevel.SelectedItem).Id)},
                                {"InitialTimeTable", initialTimeTable},
                                {"InitialDate",GetInitialDate()},
                                {"FinalDate",GetFinalDate()},
                                {"ShowAbsences",chkAbsences.Checked}
                             }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            // Chamando isso forçamos aj referência correta dos assemblies necessários
            var c = new WebChartsLib.Html.BarChart();
            var d = new TeldaZoCode();
            var t = new Triplet();
        }
        #endregion

        protected override string GetTemplate()
        {
            // Names the Razor template from RazorReports that is used to render this report.
            return RazorReports.PresenceReport;
        }
    }
}
