/*
 * A Razor report dialog for pupil discounts that adds no filter controls of its own. It gives the
 * base class an empty filter and the discount template, and its InitializeComponent only adjusts
 * the inherited icon, title, description and filter panel.
 */
using TalnoZa.ComboBox;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
    public class DlgDiscountReport : DlgReportRazorBase
    {
        private IContainer components;

        public DlgDiscountReport()
        {
            InitializeComponent();

            this.LoadFilters();
        }

        private void LoadFilters()
        {
        }

        protected override object GetFilter()
        {
            var filter = new GenericFilter();
            // This is an empty table, so the template receives no filter values.
            filter.Values = new Hashtable();

            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        protected override string GetTemplate()
        {
            // The template text comes from the RazorReports resources, not from a file path.
            return RazorReports.DiscountReport;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// No filter controls are added here, and the inherited filter panel is set to only 3
        /// pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)picIcon).BeginInit();
            SuspendLayout();

            picIcon.Image = Resources.report_321;
            lblDescription.Size = new Size(357, 13);
            lblDescription.Text = "Nesse relatório estamos agrupados os  embutidos nos planos dos alunos.";
            lblTitle.Size = new Size(133, 13);
            lblTitle.Text = "Descontos  dos Alunos";
            pnlFilter.Size = new Size(613, 3);

            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(613, 413);
            Location = new Point(0, 0);
            Name = "DlgDiscountReport";
            Text = "Relatório de descontos";
            ((ISupportInitialize)picIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
