/*
 * Contract report dialog built on DlgReportRazorBase. It filters by a start date, an end date and
 * a pupil picked from a query-backed text box listing persons joined to pupils. GetFilter packs
 * these into a GenericFilter and GetTemplate names the Razor template. The base class produces the
 * report as soon as the form is shown. The second constructor prefills the filters so that first
 * report matches a given pupil and period.
 */
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    public class DlgShowContract : DlgReportRazorBase
    {
        private IContainer components;
        private QueryKurupiTextBox ktbPupilPerson;
        private Label label2;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpInitialDate;
        private Label label3;
        private Label label1;

        public DlgShowContract()
        {
            this.InitializeComponent();
            this.LoadFilters();
        }

        public DlgShowContract(DateTime initialDate, DateTime endDate, long pupilId)
        {
            this.InitializeComponent();
            this.LoadFilters();
            // Dates outside the picker's MinDate to MaxDate range are skipped, because assigning
            // such a Value to a DateTimePicker throws; the picker keeps its default instead.
            if ((initialDate >= this.dtpInitialDate.MinDate) && (initialDate <= this.dtpInitialDate.MaxDate))
            {
                this.dtpInitialDate.Value = initialDate.Date;
            }
            if ((endDate >= this.dtpEndDate.MinDate) && (endDate <= this.dtpEndDate.MaxDate))
            {
                this.dtpEndDate.Value = endDate.Date;
            }
            // The pupil id is resolved to its person, because the text box stores person ids.
            Person person = Person.GetFromPupilId(pupilId);
            // The pupil is picked by name and person id, so a namesake is not taken instead. With
            // no matching person the field stays empty.
            if (person != null)
            {
                this.ktbPupilPerson.SetSelectedItem(person.Name, person.Id);
            }
        }

        private void DlgShowContract_Shown(object sender, EventArgs e)
        {
            // The report is generated on Shown with no user action, so the prefilled constructor
            // opens straight onto a result.
            base.GenerateReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override object GetFilter()
        {
            // The keys StartDate, EndDate and PersonId are the names the report reads. The dates
            // keep their time of day, and 0L is the fallback passed for PersonId when the
            // selection does not convert.
            GenericFilter filter = new GenericFilter();
            filter.Values = new Hashtable
            {
                { "StartDate", this.dtpInitialDate.Value },
                { "EndDate", this.dtpEndDate.Value },
                { 
                    "PersonId",
                    DataConvert.ToInt64(this.ktbPupilPerson.SelectedValue, 0L)
                }
            };
            return filter;
        }

        protected override string GetTemplate()
        {
            return RazorReports.ShowContract;
        }

        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.ktbPupilPerson = new QueryKurupiTextBox();
            this.dtpInitialDate = new DateTimePicker();
            this.dtpEndDate = new DateTimePicker();
            this.label1 = new Label();
            this.label3 = new Label();
            ((ISupportInitialize) this.picIcon).BeginInit();
            this.pnlFilter.SuspendLayout();
            base.SuspendLayout();
            this.picIcon.Image = Properties.Resources.report_321;
            this.lblDescription.Size = new System.Drawing.Size(0x67, 13);
            this.lblDescription.Text = "Contrato do cliente.";
            this.lblTitle.Size = new System.Drawing.Size(0x39, 13);
            this.lblTitle.Text = "Contrato";
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.dtpEndDate);
            this.pnlFilter.Controls.Add(this.dtpInitialDate);
            this.pnlFilter.Controls.Add(this.ktbPupilPerson);
            this.pnlFilter.Controls.Add(this.label2);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0xd8, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x22, 13);
            this.label2.TabIndex = 0x69;
            this.label2.Text = "Aluno";
            this.ktbPupilPerson.Blocked = false;
            this.ktbPupilPerson.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPupilPerson.DataFieldOrderBy = "PER.NAME";
            this.ktbPupilPerson.DataFieldText = "PER.NAME";
            this.ktbPupilPerson.DataFieldValue = "PER.ID";
            this.ktbPupilPerson.DontProcessValidating = false;
            this.ktbPupilPerson.DontValidate = false;
            this.ktbPupilPerson.EnableAsyncSearch = false;
            this.ktbPupilPerson.InputType = KurupiTextBox.InputTypes.String;
            this.ktbPupilPerson.IsDigits = false;
            this.ktbPupilPerson.IsDropDown = false;
            this.ktbPupilPerson.IsFloat = false;
            this.ktbPupilPerson.Limit = 10;
            this.ktbPupilPerson.Location = new System.Drawing.Point(0xdb, 0x1c);
            this.ktbPupilPerson.MaxTextLength = 0x7fffffff;
            this.ktbPupilPerson.Name = "ktbPupilPerson";
            this.ktbPupilPerson.PopupTimeout = 0x3e8;
            this.ktbPupilPerson.QuerySQL = "SELECT PER.NAME, PER.ID FROM PERSON PER INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = PER.ID)";
            this.ktbPupilPerson.SelectedItem = null;
            this.ktbPupilPerson.ShowPopDown = true;
            this.ktbPupilPerson.ShowPopupOnEnter = false;
            this.ktbPupilPerson.Size = new System.Drawing.Size(180, 0x15);
            this.ktbPupilPerson.TabIndex = 0x6a;
            this.ktbPupilPerson.UseItemsAsHeader = true;
            this.dtpInitialDate.CustomFormat = "dd/MM/yyyy";
            this.dtpInitialDate.Format = DateTimePickerFormat.Custom;
            this.dtpInitialDate.Location = new System.Drawing.Point(15, 0x1c);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new System.Drawing.Size(0x60, 0x15);
            this.dtpInitialDate.TabIndex = 0x6c;
            this.dtpEndDate.CustomFormat = "dd/MM/yyyy";
            this.dtpEndDate.Format = DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(0x75, 0x1c);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(0x60, 0x15);
            this.dtpEndDate.TabIndex = 0x6d;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x24, 13);
            this.label1.TabIndex = 0x71;
            this.label1.Text = "Início:";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x75, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x1b, 13);
            this.label3.TabIndex = 0x72;
            this.label3.Text = "Fim:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.ClientSize = new System.Drawing.Size(0x265, 0x19d);
            base.Location = new System.Drawing.Point(0, 0);
            base.Name = "DlgShowContract";
            this.Text = "Contrato";
            base.Shown += new EventHandler(this.DlgShowContract_Shown);
            ((ISupportInitialize) this.picIcon).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Both constructors call this right after InitializeComponent.
        /// </summary>
        private void LoadFilters()
        {
            ChartOfAccounts.SelectAll();
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        public long PupilId { get; set; }
    }
}
