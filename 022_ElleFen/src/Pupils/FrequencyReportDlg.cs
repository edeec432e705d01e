using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText.Data.TextBox;
using System;
using System.Collections;
using System.ComponentModel;
using System.IO.Compression;
using System.Web;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using WebChartsLib.Html;
using RazorEngine;
using RazorEngine.Templating;

namespace ElleFen.Pupils
{
    public class FrequencyReportDlg : DlgReportRazorBase
    {
        #region designer stuffs

        /// <summary>
        /// The designer container, disposed together with the form when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox ktbHour;
        private TalnoZa.KurupiText.KurupiTextBox ktbDay;
        private TalnoZa.KurupiText.KurupiTextBox ktbMonth;
        private TalnoZa.KurupiText.KurupiTextBox ktbYear;
        private System.Windows.Forms.Label label2;
        private QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label7;
        private QueryKurupiTextBox htbPupil;
        private QueryKurupiTextBox ktbFrequencyMode;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The employee query lists only employees with office_id 1 and a status above zero. The
        /// pupil box starts Blocked and shows each pupil's code left-padded to six digits with '0'
        /// before the name. The frequency-mode box queries TURNSTILE for Provider_Name and ID.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrequencyReportDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbYear = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbMonth = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbDay = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbHour = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.htbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbFrequencyMode = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(164, 13);
            this.lblDescription.Text = "Análise de frequência dos alunos";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(127, 13);
            this.lblTitle.Text = "Frequência de Alunos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbFrequencyMode);
            this.pnlFilter.Controls.Add(this.htbPupil);
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.ktbHour);
            this.pnlFilter.Controls.Add(this.ktbDay);
            this.pnlFilter.Controls.Add(this.ktbMonth);
            this.pnlFilter.Controls.Add(this.ktbYear);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(983, 59);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Professor:";
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(15, 28);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) a" +
    "nd e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(180, 21);
            this.ktbEmployee.TabIndex = 18;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Aluno:";
            // 
            // ktbYear
            // 
            this.ktbYear.Blocked = false;
            this.ktbYear.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbYear.DontProcessValidating = false;
            this.ktbYear.DontValidate = false;
            this.ktbYear.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbYear.IsDigits = false;
            this.ktbYear.IsDropDown = false;
            this.ktbYear.IsFloat = false;
            this.ktbYear.Location = new System.Drawing.Point(387, 28);
            this.ktbYear.MaxTextLength = 2147483647;
            this.ktbYear.Name = "ktbYear";
            this.ktbYear.PopupTimeout = 1000;
            this.ktbYear.SelectedItem = null;
            this.ktbYear.ShowPopDown = true;
            this.ktbYear.ShowPopupOnEnter = true;
            this.ktbYear.Size = new System.Drawing.Size(100, 21);
            this.ktbYear.TabIndex = 20;
            this.ktbYear.UseItemsAsHeader = false;
            // 
            // ktbMonth
            // 
            this.ktbMonth.Blocked = false;
            this.ktbMonth.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbMonth.DontProcessValidating = false;
            this.ktbMonth.DontValidate = false;
            this.ktbMonth.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbMonth.IsDigits = false;
            this.ktbMonth.IsDropDown = false;
            this.ktbMonth.IsFloat = false;
            this.ktbMonth.Location = new System.Drawing.Point(493, 28);
            this.ktbMonth.MaxTextLength = 2147483647;
            this.ktbMonth.Name = "ktbMonth";
            this.ktbMonth.PopupTimeout = 1000;
            this.ktbMonth.SelectedItem = null;
            this.ktbMonth.ShowPopDown = true;
            this.ktbMonth.ShowPopupOnEnter = true;
            this.ktbMonth.Size = new System.Drawing.Size(100, 21);
            this.ktbMonth.TabIndex = 21;
            this.ktbMonth.UseItemsAsHeader = false;
            // 
            // ktbDay
            // 
            this.ktbDay.Blocked = false;
            this.ktbDay.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbDay.DontProcessValidating = false;
            this.ktbDay.DontValidate = false;
            this.ktbDay.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbDay.IsDigits = false;
            this.ktbDay.IsDropDown = false;
            this.ktbDay.IsFloat = false;
            this.ktbDay.Location = new System.Drawing.Point(599, 28);
            this.ktbDay.MaxTextLength = 2147483647;
            this.ktbDay.Name = "ktbDay";
            this.ktbDay.PopupTimeout = 1000;
            this.ktbDay.SelectedItem = null;
            this.ktbDay.ShowPopDown = true;
            this.ktbDay.ShowPopupOnEnter = true;
            this.ktbDay.Size = new System.Drawing.Size(80, 21);
            this.ktbDay.TabIndex = 22;
            this.ktbDay.UseItemsAsHeader = false;
            // 
            // ktbHour
            // 
            this.ktbHour.Blocked = false;
            this.ktbHour.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbHour.DontProcessValidating = false;
            this.ktbHour.DontValidate = false;
            this.ktbHour.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbHour.IsDigits = false;
            this.ktbHour.IsDropDown = false;
            this.ktbHour.IsFloat = false;
            this.ktbHour.Location = new System.Drawing.Point(685, 28);
            this.ktbHour.MaxTextLength = 2147483647;
            this.ktbHour.Name = "ktbHour";
            this.ktbHour.PopupTimeout = 1000;
            this.ktbHour.SelectedItem = null;
            this.ktbHour.ShowPopDown = true;
            this.ktbHour.ShowPopupOnEnter = true;
            this.ktbHour.Size = new System.Drawing.Size(80, 21);
            this.ktbHour.TabIndex = 23;
            this.ktbHour.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(384, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Ano:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(490, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Mês:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(596, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Dia:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(682, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Hora:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(768, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 86;
            this.label7.Text = "Considerar:";
            // 
            // htbPupil
            // 
            this.htbPupil.Blocked = true;
            this.htbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldOrderBy = "name";
            this.htbPupil.DataFieldText = "full_NAME";
            this.htbPupil.DataFieldValue = "ID";
            this.htbPupil.DontProcessValidating = false;
            this.htbPupil.DontValidate = false;
            this.htbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPupil.IsDigits = false;
            this.htbPupil.IsDropDown = true;
            this.htbPupil.IsFloat = false;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new System.Drawing.Point(201, 28);
            this.htbPupil.MaxTextLength = 2147483647;
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.PopupTimeout = 300;
            this.htbPupil.QuerySQL = "select * from ( SELECT p.ID  as id , lpad( per.code,6,\'0\') || \' \' ||  per.NAME as " +
    "full_name, per.name FROM PUPIL p INNER JOIN PERSON per ON (p.PERSON_ID=per.ID))";
            this.htbPupil.SelectedItem = null;
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.ShowPopupOnEnter = false;
            this.htbPupil.Size = new System.Drawing.Size(180, 21);
            this.htbPupil.TabIndex = 87;
            this.htbPupil.UseItemsAsHeader = true;
            // 
            // ktbFrequencyMode
            // 
            this.ktbFrequencyMode.Blocked = false;
            this.ktbFrequencyMode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbFrequencyMode.DataFieldOrderBy = "Provider_Name";
            this.ktbFrequencyMode.DataFieldText = "Provider_Name";
            this.ktbFrequencyMode.DataFieldValue = "ID";
            this.ktbFrequencyMode.DontProcessValidating = false;
            this.ktbFrequencyMode.DontValidate = false;
            this.ktbFrequencyMode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFrequencyMode.IsDigits = false;
            this.ktbFrequencyMode.IsDropDown = false;
            this.ktbFrequencyMode.IsFloat = false;
            this.ktbFrequencyMode.Limit = 10;
            this.ktbFrequencyMode.Location = new System.Drawing.Point(771, 28);
            this.ktbFrequencyMode.MaxTextLength = 2147483647;
            this.ktbFrequencyMode.Name = "ktbFrequencyMode";
            this.ktbFrequencyMode.PopupTimeout = 1000;
            this.ktbFrequencyMode.QuerySQL = "SELECT Provider_Name, ID from TURNSTILE";
            this.ktbFrequencyMode.SelectedItem = null;
            this.ktbFrequencyMode.ShowPopDown = true;
            this.ktbFrequencyMode.ShowPopupOnEnter = false;
            this.ktbFrequencyMode.Size = new System.Drawing.Size(180, 21);
            this.ktbFrequencyMode.TabIndex = 88;
            this.ktbFrequencyMode.UseItemsAsHeader = true;
            // 
            // FrequencyReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(983, 548);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrequencyReportDlg";
            this.Text = "Relatório de Frequência de Alunos";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region constructors

        public FrequencyReportDlg()
            : base()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.InitializeComponent();

            // This must run after InitializeComponent, because the filter boxes it fills are
            // created there.
            this.LoadFilters();
        }

        private void LoadFilters()
        {
            this.ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Discriminar", -2));
            this.ktbEmployee.SelectItemByText("Todos");

            this.htbPupil.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.htbPupil.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Discriminar", -2));
            this.htbPupil.SelectItemByText("Todos");

            this.ktbYear.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbYear.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Discriminar", -2));

            // The offered years run from 2010 through 2039, and the current year is chosen by its
            // text.
            for (int year = 2010; year < 2040; year++)
            {
                this.ktbYear.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(year.ToString(), year));
            }

            this.ktbYear.SelectItemByText(DateTime.Now.Year.ToString());

            this.ktbMonth.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbMonth.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Discriminar", -2));

            foreach (object month in Constants.MonthsConst.Values)
            {
                this.ktbMonth.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(Constants.MonthsConst.GetNameByValue(month), month));
            }

            // Month defaults to "Discriminar" (-2), which is not -1, so by default each report
            // row's label includes the month.
            this.ktbMonth.SelectItemByText("Discriminar");

            this.ktbDay.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.ktbDay.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Discriminar", -2));

            for (int day = 1; day <= 31; day++)
            {
                this.ktbDay.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(day.ToString(), day));
            }

            this.ktbDay.SelectItemByText("Todos");


            this.ktbHour.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            this.ktbHour.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Discriminar", -2));

            // The loop offers hours 1 through 23 only, so hour 0 can't be chosen as a concrete
            // value.
            for (int hour = 1; hour < 24; hour++)
            {
                this.ktbHour.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(hour.ToString(), hour));
            }

            this.ktbHour.SelectItemByText("Todas");

            // These two fixed items give frequency mode -1 and 0, and the default is 0 ("Controles
            // de acesso"). The TURNSTILE query can supply further IDs.
            this.ktbFrequencyMode.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Treino na musculação", -1));
            this.ktbFrequencyMode.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Controles de acesso", 0));
            this.ktbFrequencyMode.SelectItemByText("Controles de acesso");
        }

        #endregion

        #region DlgReportRazorBase - Abstract Members

        protected override object GetFilter()
        {
            // Each SelectedValue is converted to the integer type the report expects: Int64 for
            // the pupil and employee IDs, Int32 for the rest. The key names must match the names
            // the template reads.
            return new GenericFilter()
            {
                Values = new Hashtable() 
                { 
                    { "PupilId", Convert.ToInt64(this.htbPupil.SelectedValue) }, 
                    { "EmployeeId", Convert.ToInt64(this.ktbEmployee.SelectedValue) }, 
                    { "Year", Convert.ToInt32(this.ktbYear.SelectedValue) }, 
                    { "Month", Convert.ToInt32(this.ktbMonth.SelectedValue) },
                    { "Day", Convert.ToInt32(this.ktbDay.SelectedValue) },
                    { "Hour", Convert.ToInt32(this.ktbHour.SelectedValue) },
                    { "FrequencyMode", Convert.ToInt32(this.ktbFrequencyMode.SelectedValue) }
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
            new FrequencyReport();
        }

        protected override string GetTemplate()
        {
            // The Razor template is taken from ReportsContainer and is paired with the filter
            // built by GetFilter.
            return ReportsContainer.FrequencyReport;
        }

        public int FrequencyMode { get; set; }

        #endregion
    }
}
