using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using ComboBox = System.Windows.Forms.ComboBox;
using System.Windows.Forms;
using TalnoZa;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.ComboBox;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilClassReports
{
    public class DlgControlGroupsReport : Lib.Sections.Reports.DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbActivity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbRoom;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbClassLevel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbEmployeeName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbDayOfWeek;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbInitialTimeTable;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkGroupByCode;
        private TalnoZa.HyperTextBox htbLines;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Order matters: LoadFilters adds items to combo boxes that are null until
        /// InitializeComponent has created them.
        /// </summary>
        public DlgControlGroupsReport()
            : base()
        {
            this.InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {
            List<Activity> activities = Activity.SelectAll();
            // The Id 0 of this first item is what GetFilter sends, as 0L after Convert.ToInt64,
            // when no activity is chosen.
            ComboBoxItem item = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbActivity.Items.Add(item);

            foreach (Activity activity in activities)
            {
                item = new ComboBoxItem { Id = activity.Id, Text = activity.Name };
                cmbActivity.Items.Add(item);
            }

            cmbActivity.SelectedIndex = 0;

            Employee pes;
            List<Room> rooms = Room.SelectAll();
            item = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbRoom.Items.Add(item);

            foreach (Room room in rooms)
            {
                item = new ComboBoxItem { Id = room.Id, Text = room.Description };
                cmbRoom.Items.Add(item);
            }

            cmbRoom.SelectedIndex = 0;

            List<ClassLevel> levels = ClassLevel.SelectAll();
            item = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbClassLevel.Items.Add(item);

            foreach (ClassLevel level in levels)
            {
                item = new ComboBoxItem { Id = level.Id, Text = level.Description };
                cmbClassLevel.Items.Add(item);
            }

            cmbClassLevel.SelectedIndex = 0;
            List<Employee> employeesB = Employee.SelectAll();
            item = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbEmployeeName.Items.Add(item);

            foreach (Employee employee in employeesB)
            {
                // The item Id comes from a separate Employee.GetByPersonId lookup, not from
                // employee.Id. The text comes from a new Person built from the same PersonId.
                // Filling this list therefore costs two extra lookups per employee.
                pes = Employee.GetByPersonId(employee.PersonId, null);
                item = new ComboBoxItem { Id = pes.Id, Text = new Person(employee.PersonId).Name };
                cmbEmployeeName.Items.Add(item);
            }

            cmbEmployeeName.SelectedIndex = 0;

            DataSet ds = PupilClass.GetAllInitialTimeTables(1);
            ComboBoxItem itemTime = new ComboBoxItem { Id = 0, Text = "Todos" };
            cmbInitialTimeTable.Items.Add(itemTime);

            for (int row = 0; row < ds.Tables[0].Rows.Count; row++)
            {
                // The Id keeps the raw column value, while the text shows only hours and minutes.
                // For example, a value at 14:30 is displayed as "14:30". GetFilter later turns the
                // raw value into a string with Convert.ToString.
                itemTime = new ComboBoxItem { Id = ds.Tables[0].Rows[row]["INITIAL_TIMETABLE"], Text = Convert.ToDateTime(ds.Tables[0].Rows[row]["INITIAL_TIMETABLE"]).ToString("HH:mm") };
                cmbInitialTimeTable.Items.Add(itemTime);
            }

            cmbInitialTimeTable.SelectedIndex = 0;

            ComboBoxItem itemDayOfWeek;
            itemDayOfWeek = new ComboBoxItem { Id = string.Empty, Text = "Todos" };
            cmbDayOfWeek.Items.Add(itemDayOfWeek);
            itemDayOfWeek = new ComboBoxItem { Id = "1,3,5", Text = "Seg Qua Sex" };
            cmbDayOfWeek.Items.Add(itemDayOfWeek);
            itemDayOfWeek = new ComboBoxItem { Id = "2,4", Text = "Ter Qui" };
            cmbDayOfWeek.Items.Add(itemDayOfWeek);
            foreach (object valor in DaysOfWeekConst.Values)
            {
                // Every value in DaysOfWeekConst.Values must unbox as int. Any other type throws
                // InvalidCastException here, while the dialog is being constructed.
                itemDayOfWeek = new ComboBoxItem { Id = ((int)valor).ToString(), Text = DaysOfWeekConst.GetNameByValue(valor) };
                cmbDayOfWeek.Items.Add(itemDayOfWeek);
            }
            cmbDayOfWeek.SelectedIndex = 0;
        }

        protected override object GetFilter()
        {
            string iniTime = Convert.ToString(((ComboBoxItem)cmbInitialTimeTable.SelectedItem).Id);

            return new GenericFilter
                         {
                             Values = new Hashtable
                                          {
                                              { "ActivityId", Convert.ToInt64(((ComboBoxItem)cmbActivity.SelectedItem).Id) },
                                              { "EmployeeId", Convert.ToInt64(((ComboBoxItem)cmbEmployeeName.SelectedItem).Id) },
                                              { "RoomId", Convert.ToInt64(((ComboBoxItem)cmbRoom.SelectedItem).Id) },
                                              { "DayOfWeek", ((ComboBoxItem)cmbDayOfWeek.SelectedItem).Id.ToString() },
                                              { "LevelId", Convert.ToInt64(((ComboBoxItem)cmbClassLevel.SelectedItem).Id) },
                                              { "InitialTimeTable", iniTime },
                                              { "UseGroup", chkGroupByCode.Checked },
                                              { "AmountLines", htbLines.Text == "" ? "0" : htbLines.Text }
                                          }
                         };

        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
            new BarcodeLib.Symbologies.IntelliBodyCode();
        }

        protected override string GetTemplate()
        {
            return Razor.RazorReports.ControlGroupsReport;
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, and base.Dispose runs
        /// in both cases so the base dialog can release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the form and of pnlFilter is suspended while the filter controls are added,
        /// and resumed at the end. The BeginInit and EndInit calls on picIcon bracket the setting
        /// of its image.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbClassLevel = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbEmployeeName = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbDayOfWeek = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbInitialTimeTable = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkGroupByCode = new System.Windows.Forms.CheckBox();
            this.htbLines = new TalnoZa.HyperTextBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(203, 13);
            this.lblDescription.Text = "Relação completa de controle de turmas.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(190, 13);
            this.lblTitle.Text = "Relatório de Controle de Turmas";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.htbLines);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.chkGroupByCode);
            this.pnlFilter.Controls.Add(this.cmbInitialTimeTable);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.cmbDayOfWeek);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.cmbEmployeeName);
            this.pnlFilter.Controls.Add(this.label9);
            this.pnlFilter.Controls.Add(this.cmbClassLevel);
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.cmbRoom);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.cmbActivity);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(915, 59);
            // 
            // cmbActivity
            // 
            this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivity.FormattingEnabled = true;
            this.cmbActivity.Location = new System.Drawing.Point(198, 28);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(101, 21);
            this.cmbActivity.TabIndex = 38;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(195, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Atividade";
            // 
            // cmbRoom
            // 
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(523, 28);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(101, 21);
            this.cmbRoom.TabIndex = 77;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(520, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 76;
            this.label5.Text = "Local";
            // 
            // cmbClassLevel
            // 
            this.cmbClassLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassLevel.FormattingEnabled = true;
            this.cmbClassLevel.Location = new System.Drawing.Point(306, 28);
            this.cmbClassLevel.Name = "cmbClassLevel";
            this.cmbClassLevel.Size = new System.Drawing.Size(101, 21);
            this.cmbClassLevel.TabIndex = 79;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(303, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Nível";
            // 
            // cmbEmployeeName
            // 
            this.cmbEmployeeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmployeeName.FormattingEnabled = true;
            this.cmbEmployeeName.Location = new System.Drawing.Point(14, 28);
            this.cmbEmployeeName.Name = "cmbEmployeeName";
            this.cmbEmployeeName.Size = new System.Drawing.Size(178, 21);
            this.cmbEmployeeName.TabIndex = 81;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 80;
            this.label9.Text = "Professor";
            // 
            // cmbDayOfWeek
            // 
            this.cmbDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDayOfWeek.FormattingEnabled = true;
            this.cmbDayOfWeek.Location = new System.Drawing.Point(414, 28);
            this.cmbDayOfWeek.Name = "cmbDayOfWeek";
            this.cmbDayOfWeek.Size = new System.Drawing.Size(101, 21);
            this.cmbDayOfWeek.TabIndex = 83;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(411, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Dia da Semana";
            // 
            // cmbInitialTimeTable
            // 
            this.cmbInitialTimeTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInitialTimeTable.FormattingEnabled = true;
            this.cmbInitialTimeTable.Location = new System.Drawing.Point(630, 28);
            this.cmbInitialTimeTable.Name = "cmbInitialTimeTable";
            this.cmbInitialTimeTable.Size = new System.Drawing.Size(101, 21);
            this.cmbInitialTimeTable.TabIndex = 92;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(627, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 91;
            this.label4.Text = "Horário Inicial";
            // 
            // chkGroupByCode
            // 
            this.chkGroupByCode.AutoSize = true;
            this.chkGroupByCode.Checked = true;
            this.chkGroupByCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGroupByCode.Location = new System.Drawing.Point(838, 35);
            this.chkGroupByCode.Name = "chkGroupByCode";
            this.chkGroupByCode.Size = new System.Drawing.Size(65, 17);
            this.chkGroupByCode.TabIndex = 93;
            this.chkGroupByCode.Text = "Agrupar";
            this.chkGroupByCode.UseVisualStyleBackColor = true;
            // 
            // htbLines
            // 
            this.htbLines.Blocked = false;
            this.htbLines.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbLines.DontProcessValidating = false;
            this.htbLines.DontValidate = false;
            this.htbLines.IsDigits = false;
            this.htbLines.IsDropDown = false;
            this.htbLines.Location = new System.Drawing.Point(738, 31);
            this.htbLines.Mask = "00";
            this.htbLines.MaxTextLength = int.MaxValue;
            this.htbLines.Name = "htbLines";
            this.htbLines.SelectedItem = null;
            this.htbLines.ShowPopDown = true;
            this.htbLines.Size = new System.Drawing.Size(21, 21);
            this.htbLines.TabIndex = 97;
            this.htbLines.Text = "15";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(735, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 96;
            this.label6.Text = "Linhas por turma :";
            // 
            // DlgControlGroupsReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(915, 413);
            this.Name = "DlgControlGroupsReport";
            this.Text = "Relatório de Controle de Turmas";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
