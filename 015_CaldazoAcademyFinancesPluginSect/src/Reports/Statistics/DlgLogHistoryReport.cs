/*
 * Shows a report of system log entries, filtered by a date range, an employee and a log type. The
 * constructor builds the controls and then calls LoadFilters, which sets the default start date
 * and fills the log-type combo. GetFilter reads the current control values into a GenericFilter
 * for the Razor template returned by GetTemplate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using ElleFen.Finances;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.ComboBox;
using TalnoZa.Data.TextBox;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics {
    public class DlgLogHistoryReport : DlgReportRazorBase {

        private IContainer components;
        private Label label3;
        private QueryHyperTextBox htbEmployeeName;
        private Label label2;
        private DateTimePicker dtpFinalDate;
        private Label label1;
        private DateTimePicker dtpInitialDate;
        private Label label4;
        private ComboBox cmbLog;

        public DlgLogHistoryReport() {
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters() {
            // The start date defaults to the first day of the current month. The final date keeps
            // the picker's own default.
            this.dtpInitialDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            string[] names = Constants.LogTypeConst.Names;

            ComboBoxItem itemStatus = new ComboBoxItem() { Id = -1, Text = "Todos" }; 
            cmbLog.Items.Add(itemStatus);
            foreach (string name in  names) {
                itemStatus = new ComboBoxItem() { Id = Constants.LogTypeConst.GetValueByName(name), Text = name };
                cmbLog.Items.Add(itemStatus);
            }
            cmbLog.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the lookup's selected value, which the designer sets to E.ID. It returns 0 when
        /// nothing is selected.
        /// </summary>
        protected long GetSelectedEmployeePersonId() {
            if (htbEmployeeName.SelectedValue != null) {
                return Convert.ToInt64(htbEmployeeName.SelectedValue);
            }
            return 0;
        }

        /// <summary>
        /// The selected item's Id is converted to Int32 and widened to long, so -1 stands for all
        /// log types.
        /// </summary>
        protected long GetNature() {
            return Convert.ToInt32(((ComboBoxItem)cmbLog.SelectedItem).Id);
        }

        /// <summary>
        /// Date holds the DayOfWeek enum name, which is English, followed by the current date as
        /// dd/MM/yyyy.
        /// </summary>
        protected override object GetFilter() {
            return new GenericFilter() {
                Values = new Hashtable(){
                    {"EmployeeId", GetSelectedEmployeePersonId()},
                    {"StartDate", dtpInitialDate.Value},
                    {"FinalDate", dtpFinalDate.Value},
                    {"Nature", GetNature()},
                    {"Date", string.Concat(DateTime.Now.DayOfWeek, " - ", DateTime.Now.ToString("dd/MM/yyyy"))}
                }
            };
        }

        protected override void OnBeforeGenerateReport() {
            BarChart plannedPaymentBarChart = new BarChart();
            LogHistoryReport logHistoryReport = new LogHistoryReport();
        }

        protected override string GetTemplate() {
            return RazorReports.LogHistoryReport;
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
        /// Designer layout. The employee lookup joins EMPLOYEE to PERSON, shows PER.NAME, returns
        /// E.ID and skips rows where OFFICE_ID is 1.
        /// </summary>
        private void InitializeComponent() {
            this.label3 = new System.Windows.Forms.Label();
            this.htbEmployeeName = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFinalDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpInitialDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbLog = new System.Windows.Forms.ComboBox();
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
            this.lblDescription.Size = new System.Drawing.Size(186, 13);
            this.lblDescription.Text = "Relação completa de Logs do Sistema";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(171, 13);
            this.lblTitle.Text = "Relatório de Logs do Sistema";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.cmbLog);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.htbEmployeeName);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dtpFinalDate);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.dtpInitialDate);
            this.pnlFilter.Size = new System.Drawing.Size(601, 59);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(212, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Funcionário";
            // 
            // htbEmployeeName
            // 
            this.htbEmployeeName.Blocked = false;
            this.htbEmployeeName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbEmployeeName.DataFieldOrderBy = "";
            this.htbEmployeeName.DataFieldText = "PER.NAME";
            this.htbEmployeeName.DataFieldValue = "E.ID";
            this.htbEmployeeName.DontProcessValidating = false;
            this.htbEmployeeName.DontValidate = false;
            this.htbEmployeeName.IsDigits = false;
            this.htbEmployeeName.IsDropDown = true;
            this.htbEmployeeName.Limit = 20;
            this.htbEmployeeName.Location = new System.Drawing.Point(215, 29);
            this.htbEmployeeName.MaxTextLength = 2147483647;
            this.htbEmployeeName.Name = "htbEmployeeName";
            this.htbEmployeeName.QuerySQL = "SELECT E.ID, PER.* FROM EMPLOYEE E INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID) WHERE E.OFFICE_ID<>1";
            this.htbEmployeeName.SelectedItem = null;
            this.htbEmployeeName.ShowPopDown = true;
            this.htbEmployeeName.Size = new System.Drawing.Size(218, 21);
            this.htbEmployeeName.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(111, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Data Final";
            // 
            // dtpFinalDate
            // 
            this.dtpFinalDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFinalDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFinalDate.Location = new System.Drawing.Point(114, 29);
            this.dtpFinalDate.Name = "dtpFinalDate";
            this.dtpFinalDate.Size = new System.Drawing.Size(94, 21);
            this.dtpFinalDate.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Data Inicial";
            // 
            // dtpInitialDate
            // 
            this.dtpInitialDate.CustomFormat = "dd/MM/yyyy";
            this.dtpInitialDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInitialDate.Location = new System.Drawing.Point(15, 29);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new System.Drawing.Size(93, 21);
            this.dtpInitialDate.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(441, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 42;
            this.label4.Text = "Log";
            // 
            // cmbLog
            // 
            this.cmbLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLog.FormattingEnabled = true;
            this.cmbLog.Location = new System.Drawing.Point(441, 29);
            this.cmbLog.Name = "cmbLog";
            this.cmbLog.Size = new System.Drawing.Size(148, 21);
            this.cmbLog.TabIndex = 41;
            // 
            // DlgLogHistoryReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(601, 413);
            this.Name = "DlgLogHistoryReport";
            this.Text = "Relatório de Logs do Sistema";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
