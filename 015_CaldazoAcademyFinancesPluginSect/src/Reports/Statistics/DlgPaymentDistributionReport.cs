/*
 * Report dialog for the distribution of payments in the academy, with no user filters. GetFilter
 * hands the Razor base an empty Hashtable, GetTemplate supplies
 * RazorReports.PaymentDistribuitionReport, and the designer code sets only the title, description
 * and size.
 */
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
    public class DlgPaymentDistributionReport : DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components;
                
        public DlgPaymentDistributionReport()
        {
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {            
        }


        /// <summary>
        /// An empty Hashtable, not null, is returned, so the template receives a filter object that
        /// has no keys.
        /// </summary>
        protected override object GetFilter()
        {
            return new GenericFilter
                       {
                           Values = new Hashtable()
                       };
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        protected override string GetTemplate()
        {
            return RazorReports.PaymentDistribuitionReport;
        }

        /// <summary>
        /// Designer components are freed only when disposing is true, before base disposal.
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
        /// Sets the labels, the icon and the client size; pnlFilter keeps its inherited size and
        /// gets no child controls.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.report_321;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(385, 13);
            this.lblDescription.Text = "Neste relatório é possível verificar a distribuição dos pagamentos na academia.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(165, 13);
            this.lblTitle.Text = "Distribuição de Pagamentos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFilter_Paint);
            // 
            // DlgPaymentDistributionReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(613, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPaymentDistributionReport";
            this.Text = "Relatório de distribuição de pagamentos";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

    }
}
