/*
 * Report dialog for recurring payments. The filter panel offers a date range and a payment status,
 * GetFilter packs them into a GenericFilter hashtable, and GetTemplate hands the base class the
 * RepeatingReport Razor template. The status list is filled once in the constructor, right after
 * the designer controls exist.
 */
using System.Collections;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using WebChartsLib.Html;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.Lib.Util;
using System.Windows.Forms;

using System.ComponentModel;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.FinancesReports
{
    public class DlgRepeatingReport : DlgReportRazorBase
    {
        private int _changeDate;


        #region Inherited Events

        public DlgRepeatingReport()
        {
            InitializeComponent();
            LoadFilters();
        }

        #endregion

        /// <summary>
        /// Status values are -1 for all, 0 for awaiting and 1 for charged; all is preselected, so a
        /// fresh dialog filters on -1.
        /// </summary>
        private void LoadFilters()
        {
            ktbStatus.Items.Add(new KurupiTextItem("Todos", -1));
            ktbStatus.Items.Add(new KurupiTextItem("Aguardando", 0));
            ktbStatus.Items.Add(new KurupiTextItem("Cobrados", 1));
            ktbStatus.SelectItemByText("Todos");
        }

        /// <summary>
        /// Reads the selectors when called, so the filter reflects the current choice; InitialDate,
        /// FinalDate and Status are the keys under which the values are passed on.
        /// </summary>
        protected override object GetFilter()
        {
            var dateInit = dtSelector.StartDate;
            var dateEnd = dtSelector.EndDate;
            // The selected item's value is converted to a 16-bit integer, so the all entry yields
            // -1.
            int status = DataConvert.ToInt16(ktbStatus.SelectedValue);
            var filter = new GenericFilter();

            filter.Values = new Hashtable
            {
                {"InitialDate", dateInit},
                {"FinalDate", dateEnd},
                {"Status", status}
            };

            return filter;

        }

        protected override void OnBeforeGenerateReport()
        {
            var b = new BarChart();
        }

        protected override string GetTemplate()
        {
            return RazorReports.RepeatingReport;
        }


        #region Designer generated code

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

        private IContainer components;
        protected KurupiTextBox ktbStatus;
        private Label label9;
        private ControlsLib.Date.DateRangeSelector dtSelector;
        private Label label1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dtSelector = new ControlsLib.Date.DateRangeSelector();
            this.label1 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(236, 13);
            this.lblDescription.Text = "Relação completa dos pagamentos recorrentes.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(152, 13);
            this.lblTitle.Text = "Relatório de Recorrentes.";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.dtSelector);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbStatus);
            this.pnlFilter.Controls.Add(this.label9);
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(249, 28);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = true;
            this.ktbStatus.Size = new System.Drawing.Size(157, 21);
            this.ktbStatus.TabIndex = 102;
            this.ktbStatus.UseItemsAsHeader = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(246, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 101;
            this.label9.Text = "Situação:";
            // 
            // dtSelector
            // 
            this.dtSelector.Location = new System.Drawing.Point(7, 28);
            this.dtSelector.Name = "dtSelector";
            this.dtSelector.Size = new System.Drawing.Size(233, 21);
            this.dtSelector.TabIndex = 104;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 103;
            this.label1.Text = "Período:";
            // 
            // DlgRepeatingReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(613, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgRepeatingReport";
            this.Text = "Relatório de Recorrentes";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
