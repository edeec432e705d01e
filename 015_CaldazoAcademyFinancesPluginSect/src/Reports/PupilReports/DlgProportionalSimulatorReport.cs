/*
 * Report dialog for a proportionality simulator, with a filter panel that holds one text box for a
 * monthly enrolment count (default "50"). The base report class calls GetFilter to wrap that text
 * under the "timesbymonth" key of a GenericFilter and calls GetTemplate to pick the Razor template
 * that renders the result. The constructor builds the designer controls before LoadFilters runs.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilReports
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Filters;
    using Caldazo.Academy.Lib.Sections.Reports;
    using Caldazo.Academy.Lib.Sections.SubSections;
    using Caldazo.Academy.Lib.Util;

    using Caldazo.Academy.FinancesPlugin.Properties;

    using Bridevan.Biblioteca.DatabaseLib.Util;

    using WebChartsLib.Html;
    using TalnoZa.Patterns;

    public class DlgProportionalSimulatorReport : DlgReportRazorBase
    {
        #region Fields

        private DateTime _dateTime;

        private long _activityId;

        private long _teacherId;

        private long _roomId;

        private long _levelId;

        private long _pupilClassId;

        private IContainer components;

        private TextBox txbDays;

        private Label label1;

        #endregion

        #region Public Methods and Operators

        public DlgProportionalSimulatorReport()
        {
            this.InitializeComponent();

            this.LoadFilters();
        }

        #endregion

        #region Methods

        private void LoadFilters()
        {
        }

        /// <summary>
        /// The text box content goes into the Hashtable as a raw string with no parsing or range
        /// check, so an empty or non-numeric entry is passed on unchanged.
        /// </summary>
        protected override object GetFilter()
        {
            return new GenericFilter()
            {
                Values = new Hashtable()
                {
                    { "timesbymonth", this.txbDays.Text}
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            var indicationsOfPupilUtilBarChart = new BarChart();
        }
        /// <summary>
        /// Returns the embedded Razor template resource. The base class pairs it with the filter
        /// object from GetFilter.
        /// </summary>
        protected override string GetTemplate()
        {

            return RazorReports.ProportinalSimulatorReport;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from the finalizer
        /// path, and then lets the base class release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txbDays = new System.Windows.Forms.TextBox();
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
            this.lblDescription.Size = new System.Drawing.Size(399, 13);
            this.lblDescription.Text = "Simula as diferenças de valores entre os diferentes calculos de proporcionalidade" +
    ".";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(192, 13);
            this.lblTitle.Text = "Simulador de proporcionalidades";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.txbDays);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 59);
            // 
            // txbDays
            // 
            this.txbDays.Location = new System.Drawing.Point(35, 30);
            this.txbDays.Name = "txbDays";
            this.txbDays.Size = new System.Drawing.Size(50, 21);
            this.txbDays.TabIndex = 83;
            this.txbDays.Text = "50";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(243, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Quantidade mensal de matriculas para simulação:";
            // 
            // DlgProportionalSimulatorReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgProportionalSimulatorReport";
            this.Text = "Relatório de Indicações";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
