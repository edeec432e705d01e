/*
 * Dialog that collects report filters (a teacher from an employee query, an expiry date range and
 * a session count) and passes them to its report base class as a GenericFilter, with the template
 * taken from ReportsContainer. The constructor builds the controls before LoadFilters runs,
 * because LoadFilters adds items to ktbEmployee.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsLib;
using ElleFen.Pupils;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using TalnoZa;
using TalnoZa.KurupiText;
using WebChartsLib.Html;

namespace ElleFen.Pupils
{
    public class ExpiredFicheReportDlg : Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label5;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbSessions;
        private System.Windows.Forms.Label label1;

        public ExpiredFicheReportDlg()
        {
            this.InitializeComponent();
            this.LoadFilters();
        }

        private void LoadFilters()
        {
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.Items.Add(new KurupiTextItem("Discriminar", -2));
            ktbEmployee.SelectItemByText("Todos");
        }

        protected override object GetFilter()
        {
            // tbSessions starts as "3", but empty or non-numeric text makes Convert.ToInt64 throw
            // a FormatException before any filter is returned.
            var filter = new GenericFilter
            {
                Values = new Hashtable
                {
                    { "StartDate", Convert.ToDateTime(dateRangeSelector1.StartDate) },
                    { "EndDate", Convert.ToDateTime(dateRangeSelector1.EndDate) },
                    { "TeacherId", Convert.ToInt64(ktbEmployee.SelectedValue)},
                    { "Sessions", Convert.ToInt64(tbSessions.Text) }
                }
            };
            return filter;
        }
        protected override void OnBeforeGenerateReport()
        {
            var data = new WebChartsLib.Html.BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.ExpiredFicheReport;
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is not null, and always before the base dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElleFen.Pupils.ExpiredFicheReportDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSessions = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = (System.Drawing.Image)resources.GetObject("picIcon.Image");
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(280, 13);
            this.lblDescription.Text = "Relação de treinos relacionados pela data de vencimento";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(134, 13);
            this.lblTitle.Text = "Vencimento de treinos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.tbSessions);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Size = new System.Drawing.Size(913, 59);
            this.pnlFilter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFilter_Paint);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(311, 26);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(200, 21);
            this.dateRangeSelector1.TabIndex = 96;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(308, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(179, 13);
            this.label5.TabIndex = 95;
            this.label5.Text = "Período de vencimento dos treinos :";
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
            this.ktbEmployee.Location = new System.Drawing.Point(12, 26);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) " +
    "and e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(280, 21);
            this.ktbEmployee.TabIndex = 98;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 97;
            this.label2.Text = "Professor:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(561, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 99;
            this.label1.Text = "ou Menos que (Sessões):";
            // 
            // tbSessions
            // 
            this.tbSessions.Location = new System.Drawing.Point(564, 26);
            this.tbSessions.Name = "tbSessions";
            this.tbSessions.Size = new System.Drawing.Size(80, 21);
            this.tbSessions.TabIndex = 100;
            this.tbSessions.Text = "3";
            // 
            // ExpiredFicheReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(913, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ExpiredFicheReportDlg";
            this.Text = "Relatório de Fichas Vencidas";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
