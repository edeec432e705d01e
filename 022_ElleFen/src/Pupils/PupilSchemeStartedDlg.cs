/*
 * Report dialog that gathers a reference-date choice, a date range and five lookup selections
 * (teacher, activity, level, room and plan) and turns them into one GenericFilter for the shared
 * report base, paired with the PupilSchemeStarted template. The constructor builds the controls,
 * then LoadFilters gives each lookup an "all" entry with value -1 and selects it, and preselects
 * the first date option. As a result, a filter built before the user changes anything already
 * carries a value for every key. GetFilter reads all controls at call time.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa.ComboBox;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using ControlsLib.Date;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;

namespace ElleFen.Pupils
{
    public class PupilSchemeStartedDlg : DlgReportRazorBase
    {

        #region Objects

        private IContainer components = null;
        private DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label3;
        private DataKurupiTextBox ktbRoom;
        private System.Windows.Forms.Label label5;
        private DataKurupiTextBox ktbActivity;
        private System.Windows.Forms.Label label1;
        private DataKurupiTextBox ktbLevel;
        private System.Windows.Forms.Label lbLevel;
        /// <summary>
        /// Teacher lookup filled from a SQL join of PERSON and employee; the e.ID column is the
        /// value sent as TeacherId.
        /// </summary>
        private QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Lists scheme_fidelity rows by description but uses fidelity_time as the value, which is
        /// why GetFilter converts it to a double instead of an id.
        /// </summary>
        private QueryKurupiTextBox ktbSchemeFidelity;
        /// <summary>
        /// DropDownList style limits the choice to the two items LoadFilters adds, so the user
        /// cannot type free text.
        /// </summary>
        private ComboBox cmbOptionDate;
        private System.Windows.Forms.Label label6;
        #endregion

        #region Constructors
        public PupilSchemeStartedDlg()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because LoadFilters adds items to the controls that
            // method creates.
            LoadFilters();
        }
        #endregion

        private void LoadFilters()
        {
            // Every lookup gets the same -1 value for its "all" entry, so an untouched filter
            // sends -1. SelectItemByText finds the entry by caption, so the caption text here must
            // match the one added on the line above.
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            ktbActivity.Items.Add(new KurupiTextItem("Todas", -1));
            ktbActivity.SelectItemByText("Todas");

            ktbLevel.Items.Add(new KurupiTextItem("Todos", -1));
            ktbLevel.SelectItemByText("Todos");

            ktbRoom.Items.Add(new KurupiTextItem("Todos", -1));
            ktbRoom.SelectItemByText("Todos");

            ktbSchemeFidelity.Items.Add(new KurupiTextItem("Todos", -1));
            ktbSchemeFidelity.SelectItemByText("Todos");
            
            cmbOptionDate.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Primeiro cadastro", 0));
            cmbOptionDate.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Início das Atividades", 1));
            // Selects the item with value 0, "Primeiro cadastro", so SelectedItem is set when
            // GetFilter casts it.
            TalnoZa.ComboBox.ComboBoxItem.SelectItemByValue(cmbOptionDate, 0, 0);
        }

        #region Public methods
        #endregion

        #region Private methods
        /// <summary>
        /// Today's date at 00:00, built from the year, month and day of DateTime.Now.
        /// </summary>
        private DateTime GetDealDate()
        {
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        }
        #endregion


        #region Event's handlers

        protected override object GetFilter()
        {
            return new  GenericFilter
            {
                Values = new Hashtable
                {
                    {"StartDate", dateRangeSelector1.StartDate},
                    {"EndDate", dateRangeSelector1.EndDate },
                    {"ActivityId", DataConvert.ToInt64(ktbActivity.SelectedValue, 0L) },
                    {"LevelId", DataConvert.ToInt64(ktbLevel.SelectedValue, 0L) },
                    {"RoomId", DataConvert.ToInt64(ktbRoom.SelectedValue, 0L) },
                    {"TeacherId", DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L) },
                    {"ContactDetails", true },
                    { "SchemeFidelity", DataConvert.ToDouble(ktbSchemeFidelity.SelectedValue, 0d) },
                    {"OptionDate", Convert.ToInt32(((ComboBoxItem)cmbOptionDate.SelectedItem).Id)}
                }
            };
        }

     

        protected override void OnBeforeGenerateReport()
        {
            var builder = new BarChart();
        }

        #endregion

        #region Overrides
        protected override string GetTemplate()
        {
            // Any other template used here has to read the same nine keys that GetFilter fills.
            return ReportsContainer.PupilSchemeStarted;
        }
        #endregion

        #region Disposal stuff
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only base.Dispose does any
            // work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilSchemeStartedDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbRoom = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbLevel = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbLevel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbSchemeFidelity = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.cmbOptionDate = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(293, 13);
            this.lblDescription.Text = "Relação dos alunos que iniciaram as atividades na academia";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(327, 13);
            this.lblTitle.Text = "Relatório de Alunos Iniciando as Atividades na Academia";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbOptionDate);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.ktbSchemeFidelity);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.ktbLevel);
            this.pnlFilter.Controls.Add(this.lbLevel);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.ktbRoom);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.ktbActivity);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 59);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(158, 24);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(200, 21);
            this.dateRangeSelector1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(155, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "Período:";
            // 
            // ktbRoom
            // 
            this.ktbRoom.Blocked = true;
            this.ktbRoom.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbRoom.DataFieldText = "description";
            this.ktbRoom.DataFieldValue = "ID";
            this.ktbRoom.DataTable = "room";
            this.ktbRoom.DontProcessValidating = false;
            this.ktbRoom.DontValidate = false;
            this.ktbRoom.EnableAsyncSearch = false;
            this.ktbRoom.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRoom.IsDigits = false;
            this.ktbRoom.IsDropDown = false;
            this.ktbRoom.IsFloat = false;
            this.ktbRoom.Limit = 10;
            this.ktbRoom.Location = new System.Drawing.Point(772, 22);
            this.ktbRoom.MaxTextLength = 2147483647;
            this.ktbRoom.Name = "ktbRoom";
            this.ktbRoom.PopupTimeout = 1000;
            this.ktbRoom.SelectedItem = null;
            this.ktbRoom.ShowPopDown = true;
            this.ktbRoom.ShowPopupOnEnter = false;
            this.ktbRoom.Size = new System.Drawing.Size(130, 21);
            this.ktbRoom.TabIndex = 4;
            this.ktbRoom.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(769, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 106;
            this.label5.Text = "Local:";
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = true;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbActivity.DataFieldText = "name";
            this.ktbActivity.DataFieldValue = "ID";
            this.ktbActivity.DataTable = "activity";
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.EnableAsyncSearch = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = false;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(500, 22);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(130, 21);
            this.ktbActivity.TabIndex = 2;
            this.ktbActivity.UseItemsAsHeader = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(497, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 104;
            this.label1.Text = "Atividade:";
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
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(364, 22);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) a" +
    "nd e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(130, 21);
            this.ktbEmployee.TabIndex = 1;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(361, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "Professor:";
            // 
            // ktbLevel
            // 
            this.ktbLevel.Blocked = true;
            this.ktbLevel.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbLevel.DataFieldText = "description";
            this.ktbLevel.DataFieldValue = "ID";
            this.ktbLevel.DataTable = "class_level";
            this.ktbLevel.DontProcessValidating = false;
            this.ktbLevel.DontValidate = false;
            this.ktbLevel.EnableAsyncSearch = false;
            this.ktbLevel.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLevel.IsDigits = false;
            this.ktbLevel.IsDropDown = false;
            this.ktbLevel.IsFloat = false;
            this.ktbLevel.Limit = 10;
            this.ktbLevel.Location = new System.Drawing.Point(636, 22);
            this.ktbLevel.MaxTextLength = 2147483647;
            this.ktbLevel.Name = "ktbLevel";
            this.ktbLevel.PopupTimeout = 1000;
            this.ktbLevel.SelectedItem = null;
            this.ktbLevel.ShowPopDown = true;
            this.ktbLevel.ShowPopupOnEnter = false;
            this.ktbLevel.Size = new System.Drawing.Size(130, 21);
            this.ktbLevel.TabIndex = 3;
            this.ktbLevel.UseItemsAsHeader = true;
            // 
            // lbLevel
            // 
            this.lbLevel.AutoSize = true;
            this.lbLevel.Location = new System.Drawing.Point(633, 6);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(34, 13);
            this.lbLevel.TabIndex = 110;
            this.lbLevel.Text = "Nível:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(905, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 112;
            this.label4.Text = "Plano:";
            // 
            // ktbSchemeFidelity
            // 
            this.ktbSchemeFidelity.Blocked = true;
            this.ktbSchemeFidelity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbSchemeFidelity.DataFieldOrderBy = "";
            this.ktbSchemeFidelity.DataFieldText = "description";
            this.ktbSchemeFidelity.DataFieldValue = "fidelity_time";
            this.ktbSchemeFidelity.DontProcessValidating = false;
            this.ktbSchemeFidelity.DontValidate = false;
            this.ktbSchemeFidelity.EnableAsyncSearch = false;
            this.ktbSchemeFidelity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSchemeFidelity.IsDigits = false;
            this.ktbSchemeFidelity.IsDropDown = true;
            this.ktbSchemeFidelity.IsFloat = false;
            this.ktbSchemeFidelity.Limit = 10;
            this.ktbSchemeFidelity.Location = new System.Drawing.Point(908, 22);
            this.ktbSchemeFidelity.MaxTextLength = 2147483647;
            this.ktbSchemeFidelity.Name = "ktbSchemeFidelity";
            this.ktbSchemeFidelity.PopupTimeout = 1000;
            this.ktbSchemeFidelity.QuerySQL = "Select * from scheme_fidelity";
            this.ktbSchemeFidelity.SelectedItem = null;
            this.ktbSchemeFidelity.ShowPopDown = true;
            this.ktbSchemeFidelity.ShowPopupOnEnter = false;
            this.ktbSchemeFidelity.Size = new System.Drawing.Size(130, 21);
            this.ktbSchemeFidelity.TabIndex = 113;
            this.ktbSchemeFidelity.UseItemsAsHeader = true;
            // 
            // cmbOptionDate
            // 
            this.cmbOptionDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionDate.FormattingEnabled = true;
            this.cmbOptionDate.Location = new System.Drawing.Point(12, 24);
            this.cmbOptionDate.Name = "cmbOptionDate";
            this.cmbOptionDate.Size = new System.Drawing.Size(140, 21);
            this.cmbOptionDate.TabIndex = 115;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 13);
            this.label6.TabIndex = 114;
            this.label6.Text = "Data de referência:";
            // 
            // PupilSchemeStartedDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PupilSchemeStartedDlg";
            this.Text = "Relatório de Planos Iniciados";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
