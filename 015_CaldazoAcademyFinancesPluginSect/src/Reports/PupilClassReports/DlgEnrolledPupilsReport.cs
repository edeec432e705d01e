/*
 * Report dialog for enrolments and cancellations: the user picks a day, month, year, teacher,
 * activity, room and class level, and can choose to group classes, and these choices become a
 * hashtable filter for the HistoryEnrolledReport Razor template. Most combos are filled once in
 * LoadFilters, each with a leading "all" entry. Teacher and activity are linked: changing the
 * teacher caches its id and rebuilds the activity list for that teacher. The two cached ids let
 * each rebuild find and restore the previous selection after the combo's DataSource is replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.ComboBox;
using ClassLevel = Caldazo.Academy.Lib.DataObjects.ClassLevel;
using Room = Caldazo.Academy.Lib.DataObjects.Room;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilClassReports
{
    public class DlgEnrolledPupilsReport : DlgReportRazorBase
    {
        #region Fields

        private long _selectedTeacherId;
        private long _selectedActivityId;

        #endregion

        #region Events

        /// <summary>
        /// Order matters: the teacher id must be cached before RefreshActivityComboBox, because
        /// GetPupilActivities filters by _selectedTeacherId.
        /// </summary>
        void OnCmbTeacherSelectedValueChanged(object sender, EventArgs e)
        {
            _selectedTeacherId = GetSelectedTeacherId();
            RefreshActivityComboBox();
        }

        void OnCmbActivitySelectedValueChanged(object sender, EventArgs e)
        {
            _selectedActivityId = GetSelectedActivityId();
        }

        #endregion

        #region Constructors

        public DlgEnrolledPupilsReport()
        {
            InitializeComponent();
            LoadFilters();
        }

        #endregion

        #region Methods

        private void LoadFilters()
        {
            // Month items keep their month value as Id, which GetFilter sends unconverted.
            foreach (var month in MonthsConst.Values)
            {
                cmbMonth.Items.Add(new ComboBoxItem(MonthsConst.GetNameByValue(month), month));
            }

            // Selects the current month by position, e.g. March (3) selects index 2, so the months
            // must have been added in calendar order.
            cmbMonth.SelectedIndex = DateTime.Now.Month - 1;

            // Day uses -1 for "all", not the 0 used by the other combos, so GetFilter sends Day =
            // -1 when no single day is chosen.
            var dayAll = new ComboBoxItem() { Id = -1, Text = @"Todos" };

            cmbDay.Items.Add(dayAll);
            for (int day = 1; day <= 31; day++)
            {
                cmbDay.Items.Add(new ComboBoxItem(string.Format("{0:D2}", day), day));
            }

            cmbDay.SelectedIndex = 0;

            // The upper bound is exclusive, so in 2024 the list runs from 2013 to 2029, and in
            // 2035 it runs from 2013 to 2035. Selecting index Year - 2013 (11 for 2024) therefore
            // always lands on the current year.
            for (var year = 2013; year < Math.Max(2030, DateTime.Now.Year + 1); year++)
            {
                cmbYear.Items.Add(new ComboBoxItem(year.ToString(), year));
            }

            cmbYear.SelectedIndex = DateTime.Now.Year - 2013;

            RefreshTeacherComboBox();
            RefreshActivityComboBox();

            // Rooms
            List<Room> rooms = Room.SelectAll();
            ComboBoxItem allRoom = new ComboBoxItem() { Id = 0, Text = @"Todos" };
            cmbRoom.Items.Add(allRoom);
            foreach (var room in rooms)
            {
                ComboBoxItem item = new ComboBoxItem() { Id = room.Id, Text = room.Description };
                cmbRoom.Items.Add(item);
            }
            cmbRoom.SelectedIndex = 0;

            // ClassLevels
            List<ClassLevel> levels = ClassLevel.SelectAll();
            ComboBoxItem level = new ComboBoxItem() { Id = 0, Text = @"Todos" };
            cmbClassLevel.Items.Add(level);
            foreach (var item in levels)
            {
                level = new ComboBoxItem() { Id = item.Id, Text = item.Description };
                cmbClassLevel.Items.Add(level);
            }
            cmbClassLevel.SelectedIndex = 0;

            PupilClass.GetAllInitialTimeTables(1);
        }

        private void RefreshTeacherComboBox()
        {
            List<ComboBoxItem> teachers = GetTeachers();

            // The matching item is located before rebinding, because assigning DataSource replaces
            // the list the combo selects from; when no item matches, the combo keeps the selection
            // the binding gives it.
            ComboBoxItem selectedTeacher = teachers.Find(x => Convert.ToInt64(x.Id) == _selectedTeacherId);

            cmbTeacher.DataSource = teachers;

            if (selectedTeacher != null)
            {
                cmbTeacher.SelectedItem = selectedTeacher;

            }
        }

        private long GetSelectedActivityId()
        {
            // No ValueMember is set, so SelectedValue is the bound ComboBoxItem itself, and the
            // cast to ComboBoxItem holds.
            return System.Convert.ToInt64(((ComboBoxItem)cmbActivity.SelectedValue).Id);
        }

        private void RefreshActivityComboBox()
        {
            List<ComboBoxItem> activities = GetPupilActivities();
            // An activity chosen for another teacher may be absent from the new list; in that case
            // Find returns null and the previous selection is not restored.
            var activity = activities.Find(x => Convert.ToInt64(x.Id) == _selectedActivityId);

            cmbActivity.DataSource = activities;

            if (activity != null)
            {
                cmbActivity.SelectedItem = activity;
            }
        }

        private List<ComboBoxItem> GetPupilActivities()
        {
            var activities = new List<ComboBoxItem>()
                                 {
                                     new ComboBoxItem("Todas", 0)
                                 };

            // The "Todas" entry is added first, and then the activities the data layer returns for
            // the cached teacher id, in that order.
            Activity.SelectWhenHavePupilClass(_selectedTeacherId).ForEach(activity =>
            {
                activities.Add(new ComboBoxItem(activity.Name, activity.Id));
            });

            return activities;
        }

        private long GetSelectedTeacherId()
        {
            return System.Convert.ToInt64(((ComboBoxItem)cmbTeacher.SelectedValue).Id);
        }

        private List<ComboBoxItem> GetTeachers()
        {
            var teachers = new List<ComboBoxItem>()
                               {
                                   new ComboBoxItem("Todos", 0)
                               };

            List<DataRow> persons = Person.SelectAllEmployeePersons();
            List<Employee> employees = Employee.GetFromActivityId(0, false);

            employees.ForEach(employee =>
                                  {
                                      // Only employees whose OfficeId equals 1 are listed; each
                                      // one's name comes from the person row whose ID matches
                                      // PersonId.
                                      if (employee.OfficeId == 1)
                                      {
                                          string name =
                                              persons.Find(x => Convert.ToInt64(x["ID"]) == employee.PersonId)["NAME"].
                                                  ToString();

                                          teachers.Add(new ComboBoxItem(name, employee.Id));

                                      }
                                  });

            var list = teachers.GetRange(0, 1);
            var teacherItems = teachers.GetRange(1, teachers.Count - 1);

            list.AddRange(teacherItems.OrderBy(x => x.Text));

            return list;
        }

        protected override object GetFilter()
        {
            // Ids from the teacher, activity, room and level combos are converted to long, while
            // Month, Year and Day pass their Id as stored; GroupByClassCode carries the checkbox
            // state.
            GenericFilter filter = new GenericFilter()
            {
                Values = new Hashtable()
                    {
                        { "ActivityId", Convert.ToInt64(  ((ComboBoxItem)cmbActivity.SelectedItem).Id ) },
                        { "EmployeeId", Convert.ToInt64(  ((ComboBoxItem)cmbTeacher.SelectedItem).Id ) },
                        { "RoomId", Convert.ToInt64( ((ComboBoxItem)cmbRoom.SelectedItem).Id ) },
                        { "LevelId", Convert.ToInt64( ((ComboBoxItem)cmbClassLevel.SelectedItem).Id ) },
                        { "Month", ((ComboBoxItem)cmbMonth.SelectedItem).Id
                        },
						{ "Year", ((ComboBoxItem)cmbYear.SelectedItem).Id },
                        { "Day", ((ComboBoxItem)cmbDay.SelectedItem).Id },
                        { "GroupByClassCode", this.chkGroupByCode.Checked },
                    }
            };

            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
        }

        protected override string GetTemplate()
        {
            return RazorReports.HistoryEnrolledReport;
        }
        #endregion

        #region Dispose and Component Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the teacher and activity combos get selection handlers; the grouping checkbox
        /// starts checked, so GroupByClassCode is true unless the user clears it.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbClassLevel = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbTeacher = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkGroupByCode = new System.Windows.Forms.CheckBox();
            this.cmbDay = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.report_321;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(428, 13);
            this.lblDescription.Text = "Esse relatório mostra a relação de matrículas e cancelamentos de matrículas dos a" +
                "lunos.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(141, 13);
            this.lblTitle.Text = "Relatório de  Matrículas";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbDay);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.chkGroupByCode);
            this.pnlFilter.Controls.Add(this.cmbMonth);
            this.pnlFilter.Controls.Add(this.cmbYear);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.cmbTeacher);
            this.pnlFilter.Controls.Add(this.label9);
            this.pnlFilter.Controls.Add(this.cmbClassLevel);
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.cmbRoom);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.cmbActivity);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(1139, 75);
            // 
            // cmbActivity
            // 
            this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivity.FormattingEnabled = true;
            this.cmbActivity.Location = new System.Drawing.Point(460, 30);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(101, 21);
            this.cmbActivity.TabIndex = 38;
            this.cmbActivity.SelectedValueChanged += new System.EventHandler(this.OnCmbActivitySelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(457, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Atividade";
            // 
            // cmbRoom
            // 
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(675, 30);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(101, 21);
            this.cmbRoom.TabIndex = 77;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(672, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 76;
            this.label5.Text = "Local";
            // 
            // cmbClassLevel
            // 
            this.cmbClassLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassLevel.FormattingEnabled = true;
            this.cmbClassLevel.Location = new System.Drawing.Point(568, 30);
            this.cmbClassLevel.Name = "cmbClassLevel";
            this.cmbClassLevel.Size = new System.Drawing.Size(101, 21);
            this.cmbClassLevel.TabIndex = 79;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(565, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Nível";
            // 
            // cmbTeacher
            // 
            this.cmbTeacher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeacher.FormattingEnabled = true;
            this.cmbTeacher.Location = new System.Drawing.Point(276, 30);
            this.cmbTeacher.Name = "cmbTeacher";
            this.cmbTeacher.Size = new System.Drawing.Size(178, 21);
            this.cmbTeacher.TabIndex = 81;
            this.cmbTeacher.SelectedValueChanged += new System.EventHandler(this.OnCmbTeacherSelectedValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(273, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 80;
            this.label9.Text = "Professor";
            // 
            // cmbMonth
            // 
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.Location = new System.Drawing.Point(110, 30);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(71, 21);
            this.cmbMonth.TabIndex = 85;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new System.Drawing.Point(190, 30);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(71, 21);
            this.cmbYear.TabIndex = 84;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(187, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "Ano :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Mês :";
            // 
            // chkGroupByCode
            // 
            this.chkGroupByCode.AutoSize = true;
            this.chkGroupByCode.Checked = true;
            this.chkGroupByCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGroupByCode.Location = new System.Drawing.Point(803, 30);
            this.chkGroupByCode.Name = "chkGroupByCode";
            this.chkGroupByCode.Size = new System.Drawing.Size(101, 17);
            this.chkGroupByCode.TabIndex = 87;
            this.chkGroupByCode.Text = "Agrupar turmas";
            this.chkGroupByCode.UseVisualStyleBackColor = true;
            // 
            // cmbDay
            // 
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.Location = new System.Drawing.Point(31, 30);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(71, 21);
            this.cmbDay.TabIndex = 89;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 88;
            this.label2.Text = "Dia :";
            // 
            // DlgEnrolledPupilsReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1139, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgEnrolledPupilsReport";
            this.Text = "Relatório de Matrículas";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Of these controls, the code reads only the combos and the checkbox; the labels are
        /// static captions set in InitializeComponent.
        /// </summary>
        private ComboBox cmbActivity;
        private Label label3;
        private ComboBox cmbRoom;
        private Label label5;
        private ComboBox cmbClassLevel;
        private Label label7;
        private ComboBox cmbTeacher;
        private Label label9;
        private ComboBox cmbMonth;
        private ComboBox cmbYear;
        private Label label4;
        private Label label1;
        private CheckBox chkGroupByCode;
        private ComboBox cmbDay;
        private Label label2;

        #endregion
    }

}
