/*
 * Shows a report of pupils with late payments, filtered by status, how long the payment has been
 * overdue, teacher, activity, level, room and pupil class. The constructor builds the controls and
 * then calls LoadFilters. LoadFilters fills the status and overdue combos first, because the
 * teacher, activity and level lists are queried with the selected status id and the deal date.
 * Choosing a teacher, activity, level or room stores its id in a field and rebuilds the SQL of the
 * pupil class lookup, so that lookup narrows. GetFilter packs these fields, the deal date and the
 * status into a GenericFilter for the Razor template from GetTemplate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ComboBox;
using TalnoZa.Data.TextBox;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports {
    public class DlgPupilPlansHtmlReport : DlgReportRazorBase {

        private IContainer components;
        private DateTime _dateTime;
        private Label label6;
        private QueryHyperTextBox htbPupilClass;
        private ComboBox cmbRoom;
        private Label label4;
        private ComboBox cmbClassLevel;
        private Label label1;
        private ComboBox cmbActivityName;
        private Label label2;
        private ComboBox cmbEmployeeName;
        private Label label5;
        private Label label3;
        private ComboBox cmbType;
        private long _activityId;
        private long _teacherId;
        private long _roomId;
        private long _levelId;
        private Label label7;
        private ComboBox cmbStatus;
        private long _pupilClassId;

        public DlgPupilPlansHtmlReport() {
            this.InitializeComponent();
            this.LoadFilters();
        }

        private void LoadFilters() {
            cmbStatus.Items.Add(new ComboBoxItem("Todos",-1));
            foreach (TalnoZa.ConstantsList.NameValue dayOfWeekValue in Lib.Util.Constants.GetPupilStatus()) {
                cmbStatus.Items.Add(new ComboBoxItem(dayOfWeekValue.Name, dayOfWeekValue.Value));
            }
            // Normal must be selected here, before the queries below, because they cast
            // cmbStatus.SelectedItem and would fail on null.
            ComboBoxItem.SelectItemByValue(cmbStatus, Lib.Util.Constants.PupilStatus.Normal, Lib.Util.Constants.PupilStatus.Normal);

            cmbType.Items.Add("Vencidos");
            cmbType.Items.Add("Vencidos a mais de 5 dias");
            cmbType.Items.Add("Vencidos a mais de 10 dias");
            cmbType.Items.Add("Vencidos a mais de 30 dias");

            // Index 0 makes GetDays return 0, so the lists below are built with today's date as
            // the deal date.
            cmbType.SelectedIndex = 0;

            #region Employee
            // Only the first table of the returned DataSet is read, and its rows must have "name"
            // and "id" columns.
            DataTable dataTableEmployee = Employee.SelectWithPupilsLatePayment(Convert.ToInt32(((ComboBoxItem)cmbStatus.SelectedItem).Id), GetDealDate()).Tables[0];
            var resultEmployee = dataTableEmployee.Rows.Cast<DataRow>();

            // Id 0 keeps the teacher out of the lookup SQL in UpdatePupilClassInfoQuery.
            ComboBoxItem itemEmp = new ComboBoxItem() { Id = 0, Text = "Todos" };
            this.cmbEmployeeName.Items.Add(itemEmp);
			foreach (var row in resultEmployee) {
                cmbEmployeeName.Items.Add(new ComboBoxItem(row["name"].ToString(), row["id"]));
            }
            cmbEmployeeName.SelectedIndex = 0;
            #endregion

            #region Activity
            DataTable dataTableActivity = Activity.SelectWithPupilsLatePayment( Convert.ToInt32(((ComboBoxItem)cmbStatus.SelectedItem).Id) ,GetDealDate()).Tables[0];
            var resultActivity = dataTableActivity.Rows.Cast<DataRow>();

            ComboBoxItem itemActivity = new ComboBoxItem() { Id = 0, Text = "Todos" };
            this.cmbActivityName.Items.Add(itemActivity);
			foreach (var row in resultActivity) {
                cmbActivityName.Items.Add(new ComboBoxItem(row["name"].ToString(), row["id"]));
            }
            cmbActivityName.SelectedIndex = 0;
            #endregion

            #region ClassLevel
            // Class levels use the "description" column for display, not "name".
            DataTable dataTableClassLevel = ClassLevel.SelectWithPupilsLatePayment(Convert.ToInt32(((ComboBoxItem)cmbStatus.SelectedItem).Id),GetDealDate()).Tables[0];
            var resultClassLevel = dataTableClassLevel.Rows.Cast<DataRow>();

            ComboBoxItem itemClassLevel = new ComboBoxItem() { Id = 0, Text = "Todos" };
            this.cmbClassLevel.Items.Add(itemClassLevel);
			foreach (var row in resultClassLevel) {
                cmbClassLevel.Items.Add(new ComboBoxItem(row["description"].ToString(), row["id"]));
            }
            cmbClassLevel.SelectedIndex = 0;
            #endregion

            #region Room
            // Rooms come from Room.SelectAll, which is not restricted by status or deal date like
            // the other lists.
            List<Room> listRoom = Room.SelectAll();

            ComboBoxItem itemRoom = new ComboBoxItem() { Id = 0, Text = "Todos" };
            this.cmbRoom.Items.Add(itemRoom);
			foreach (Room room in listRoom) {
                itemRoom = new ComboBoxItem() { Id = room.Id, Text = room.Description };
                cmbRoom.Items.Add(itemRoom);
            }
            cmbRoom.SelectedIndex = 0;
            #endregion

        }

        /// <summary>
        /// Rebuilds the pupil class lookup query. Each nonzero id appends "COLUMN=id AND ", and the
        /// final " OCCUPANCY &gt; 0" closes the last AND. For example, activity 7 and room 3 give
        /// "... WHERE ACTIVITY_ID=7 AND ROOM_ID=3 AND  OCCUPANCY &gt; 0", and all zeros give "WHERE
        /// OCCUPANCY &gt; 0".
        /// </summary>
        private void UpdatePupilClassInfoQuery() {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ");

            if (_activityId != 0) {
                query.Append(string.Format("ACTIVITY_ID={0} AND ",_activityId));
            }

            if (_teacherId != 0) {
                query.Append(string.Format("TEACHER_ID={0} AND ", _teacherId));
            }

            if (_roomId != 0) {
                query.Append(string.Format("ROOM_ID={0} AND ",_roomId));
            }

            if (_levelId != 0) {
                query.Append(string.Format("LEVEL_ID={0} AND ",_levelId));
            }

            query.Append(" OCCUPANCY > 0");

            htbPupilClass.QuerySQL = query.ToString();
        }

        /// <summary>
        /// Midnight of today, moved back by GetDays. For example, "more than 10 days" chosen on the
        /// 15th gives the 5th.
        /// </summary>
        private DateTime GetDealDate() {
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(GetDays());
        }

        /// <summary>
        /// Maps the cmbType index to a day offset, following the order of the items added in
        /// LoadFilters. Any other index, including -1, gives 0.
        /// </summary>
        private int GetDays() {
            if (cmbType.SelectedIndex == 0) { return 0; }
            if (cmbType.SelectedIndex == 1) { return -5; }
            if (cmbType.SelectedIndex == 2) { return -10; }
            if (cmbType.SelectedIndex == 3) { return -30; }
            return 0;
        }

        /// <summary>
        /// The hashtable keys are read by the report template. DealDate is computed again at this
        /// point, so it follows the current cmbType choice.
        /// </summary>
        protected override object GetFilter() {
            return new GenericFilter() {
                Values = new Hashtable(){
                    {"DealDate", GetDealDate()},
                    {"ActivityId", _activityId},
                    {"LevelId", _levelId},
                    {"RoomId", _roomId},
                    {"TeacherId", _teacherId},
                    {"PupilClassId", _pupilClassId},
                    {"Status", ((ComboBoxItem)cmbStatus.SelectedItem).Id },
                }
            };
        }

        /// <summary>
        /// Each combo handler casts SelectedItem to ComboBoxItem, so these combos must hold only
        /// ComboBoxItem entries.
        /// </summary>
        private void CmbEmployeeNameSelectedValueChanged(object sender, EventArgs e) {
            _teacherId = Convert.ToInt64(((ComboBoxItem)cmbEmployeeName.SelectedItem).Id);
            UpdatePupilClassInfoQuery();
        }

        private void CmbActivityNameSelectedValueChanged(object sender, EventArgs e) {
            _activityId = Convert.ToInt64(((ComboBoxItem)cmbActivityName.SelectedItem).Id);
            UpdatePupilClassInfoQuery();
        }

        private void CmbClassLevelSelectedValueChanged(object sender, EventArgs e) {
            _levelId = Convert.ToInt64(((ComboBoxItem)cmbClassLevel.SelectedItem).Id);
            UpdatePupilClassInfoQuery();
        }

        private void CmbRoomSelectedValueChanged(object sender, EventArgs e) {
            _roomId = Convert.ToInt64(((ComboBoxItem)cmbRoom.SelectedItem).Id);
            UpdatePupilClassInfoQuery();
        }

        protected override void OnBeforeGenerateReport() {
            BarChart barChart = new BarChart();
        }

        protected override string GetTemplate() {
            return RazorReports.PupilPlansHtmlReport;
        }

        /// <summary>
        /// Convert.ToInt64 turns a null SelectedValue into 0, so clearing the lookup resets the
        /// class filter.
        /// </summary>
        private void HtbPupilClassSelectionChanged(object sender, EventArgs e) {
            _pupilClassId = Convert.ToInt64(htbPupilClass.SelectedValue);
        }

        /// <summary>
        /// Disposes the designer container before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label6 = new System.Windows.Forms.Label();
            this.htbPupilClass = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbClassLevel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbActivityName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbEmployeeName = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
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
            this.lblDescription.Size = new System.Drawing.Size(197, 13);
            this.lblDescription.Text = "Relação completa de Alunos em Atraso.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(182, 13);
            this.lblTitle.Text = "Relatório de Alunos em Atraso.";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.cmbStatus);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.htbPupilClass);
            this.pnlFilter.Controls.Add(this.cmbRoom);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.cmbClassLevel);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.cmbActivityName);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.cmbEmployeeName);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.cmbType);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 59);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(881, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 64;
            this.label6.Text = "Turma";
            // 
            // htbPupilClass
            // 
            this.htbPupilClass.Blocked = false;
            this.htbPupilClass.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPupilClass.DataFieldOrderBy = "";
            this.htbPupilClass.DataFieldText = "INFO";
            this.htbPupilClass.DataFieldValue = "ID";
            this.htbPupilClass.DontProcessValidating = false;
            this.htbPupilClass.DontValidate = false;
            this.htbPupilClass.IsDigits = false;
            this.htbPupilClass.IsDropDown = true;
            this.htbPupilClass.Limit = 20;
            this.htbPupilClass.Location = new System.Drawing.Point(881, 26);
            this.htbPupilClass.MaxTextLength = 2147483647;
            this.htbPupilClass.Name = "htbPupilClass";
            this.htbPupilClass.QuerySQL = "SELECT * FROM VW_PUPIL_CLASS_INFO";
            this.htbPupilClass.SelectedItem = null;
            this.htbPupilClass.ShowPopDown = true;
            this.htbPupilClass.Size = new System.Drawing.Size(250, 21);
            this.htbPupilClass.TabIndex = 63;
            this.htbPupilClass.SelectionChanged += new System.EventHandler(this.HtbPupilClassSelectionChanged);
            // 
            // cmbRoom
            // 
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(732, 26);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(140, 21);
            this.cmbRoom.TabIndex = 62;
            this.cmbRoom.SelectedValueChanged += new System.EventHandler(this.CmbRoomSelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(729, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 61;
            this.label4.Text = "Local";
            // 
            // cmbClassLevel
            // 
            this.cmbClassLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassLevel.FormattingEnabled = true;
            this.cmbClassLevel.Location = new System.Drawing.Point(583, 26);
            this.cmbClassLevel.Name = "cmbClassLevel";
            this.cmbClassLevel.Size = new System.Drawing.Size(140, 21);
            this.cmbClassLevel.TabIndex = 60;
            this.cmbClassLevel.SelectedValueChanged += new System.EventHandler(this.CmbClassLevelSelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(580, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "Nível";
            // 
            // cmbActivityName
            // 
            this.cmbActivityName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivityName.FormattingEnabled = true;
            this.cmbActivityName.Location = new System.Drawing.Point(434, 26);
            this.cmbActivityName.Name = "cmbActivityName";
            this.cmbActivityName.Size = new System.Drawing.Size(140, 21);
            this.cmbActivityName.TabIndex = 58;
            this.cmbActivityName.SelectedValueChanged += new System.EventHandler(this.CmbActivityNameSelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(431, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 57;
            this.label2.Text = "Atividade";
            // 
            // cmbEmployeeName
            // 
            this.cmbEmployeeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmployeeName.FormattingEnabled = true;
            this.cmbEmployeeName.Location = new System.Drawing.Point(265, 26);
            this.cmbEmployeeName.Name = "cmbEmployeeName";
            this.cmbEmployeeName.Size = new System.Drawing.Size(160, 21);
            this.cmbEmployeeName.TabIndex = 56;
            this.cmbEmployeeName.SelectedValueChanged += new System.EventHandler(this.CmbEmployeeNameSelectedValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(263, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 55;
            this.label5.Text = "Professor";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(103, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 54;
            this.label3.Text = "Dias de vencimento";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(106, 26);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(150, 21);
            this.cmbType.TabIndex = 53;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 66;
            this.label7.Text = "Status :";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(12, 26);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(85, 21);
            this.cmbStatus.TabIndex = 65;
            // 
            // DlgPupilPlansHtmlReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPupilPlansHtmlReport";
            this.Text = "Relatório de Alunos em Atraso";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
