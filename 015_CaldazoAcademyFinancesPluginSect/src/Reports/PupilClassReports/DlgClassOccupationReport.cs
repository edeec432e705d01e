/*
 * Report dialog that lets the user choose either every class or one occupation band, turns that
 * choice into a minimum and a maximum percentage, and hands both to the base report class as a
 * hashtable filter together with the Razor template to render. The constructor builds the controls
 * first and then binds the band list. The filter properties read the radio buttons and the combo
 * each time the filter is requested, so they reflect the dialog's state when the report runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BarcodeLib.Symbologies;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using WebChartsLib.Html;
using IntelliBodyCode = BarcodeLib.Symbologies.IntelliBodyCode;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilClassReports
{
    public class DlgClassOccupationReport : DlgReportRazorBase
    {
        #region Fields

        /// <summary>
        /// Entry bound to the occupation combo; since the combo has no DisplayMember, ToString
        /// supplies the visible label.
        /// </summary>
        private class OccupationLevelItem
        {
            public string Text { get; set; }
            public decimal MinLevel { get; set; }
            public decimal MaxLevel { get; set; }
            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #region Constructors

        public DlgClassOccupationReport()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the band list is bound to
            // cmbOccupationLevel, which only exists after the designer code runs.
            LoadFilters();
        }

        private void LoadFilters()
        {
            FillOccupationLevels();
        }

        private void FillOccupationLevels()
        {
            // Four bands in percent whose edges touch: 25 is the maximum of the first band and the
            // minimum of the second, and likewise for 50 and 75.
            var items = new[] { 
                new OccupationLevelItem() { Text = "Ruim (0% - 25%)", MinLevel = 0, MaxLevel = 25 }, 
                new OccupationLevelItem() { Text = "Regular (25% - 50%)", MinLevel = 25, MaxLevel = 50 }, 
                new OccupationLevelItem() { Text = "Bom (50% - 75%)", MinLevel = 50, MaxLevel = 75 }, 
                new OccupationLevelItem() 
                { 
                    Text = "Ótimo (75% - 100%)", 
                    MinLevel = 75, MaxLevel = 100 
                } 
            };
            cmbOccupationLevel.DataSource = items;
        }

        #endregion

        #region Fields

        protected decimal MaxOccupationFilter
        {
            get { return radAllOccupationLevels.Checked ? -1 : ((OccupationLevelItem)cmbOccupationLevel.SelectedItem).MaxLevel; }
        }

        protected decimal MinOccupationFilter
        {
            get { return radAllOccupationLevels.Checked ? -1 : ((OccupationLevelItem)cmbOccupationLevel.SelectedItem).MinLevel; }
        }
        
        #endregion

        #region Methods

        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter()
            {
                Values = new Hashtable()
                    {
                        { "MinOccupation", MinOccupationFilter },
                        { "MaxOccupation", MaxOccupationFilter }
                    }
            };

            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart chart = new BarChart();
            IntelliBodyCode imgBodyCode = new IntelliBodyCode();
        }

        protected override string GetTemplate()
        {
            return RazorReports.ClassOccupationReport;
        }

        /// <summary>
        /// Only radOccupationLevel is wired to this handler; CheckedChanged fires on both check and
        /// uncheck, so the combo's Enabled state follows the radio pair either way.
        /// </summary>
        private void RadOccupationLevelCheckedChanged(object sender, EventArgs e)
        {
            cmbOccupationLevel.Enabled = radOccupationLevel.Checked;
        }

        #endregion

        #region Dispose and Component Designer generated code

        private System.ComponentModel.IContainer components;
        private ComboBox cmbOccupationLevel;
        private RadioButton radOccupationLevel;
        private RadioButton radAllOccupationLevels;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbOccupationLevel = new System.Windows.Forms.ComboBox();
            this.radOccupationLevel = new System.Windows.Forms.RadioButton();
            this.radAllOccupationLevels = new System.Windows.Forms.RadioButton();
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
            this.lblDescription.Size = new System.Drawing.Size(208, 13);
            this.lblDescription.Text = "Análise da ocupação de vagas das turmas";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(190, 13);
            this.lblTitle.Text = "Relatório de Controle de Turmas";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbOccupationLevel);
            this.pnlFilter.Controls.Add(this.radOccupationLevel);
            this.pnlFilter.Controls.Add(this.radAllOccupationLevels);
            this.pnlFilter.Size = new System.Drawing.Size(836, 78);
            // 
            // cmbOccupationLevel
            // 
            this.cmbOccupationLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOccupationLevel.Enabled = false;
            this.cmbOccupationLevel.FormattingEnabled = true;
            this.cmbOccupationLevel.Location = new System.Drawing.Point(12, 51);
            this.cmbOccupationLevel.Name = "cmbOccupationLevel";
            this.cmbOccupationLevel.Size = new System.Drawing.Size(164, 21);
            this.cmbOccupationLevel.TabIndex = 4;
            // 
            // radOccupationLevel
            // 
            this.radOccupationLevel.AutoSize = true;
            this.radOccupationLevel.Location = new System.Drawing.Point(12, 28);
            this.radOccupationLevel.Name = "radOccupationLevel";
            this.radOccupationLevel.Size = new System.Drawing.Size(165, 17);
            this.radOccupationLevel.TabIndex = 2;
            this.radOccupationLevel.Text = "Taxa de Ocupação Específica";
            this.radOccupationLevel.UseVisualStyleBackColor = true;
            this.radOccupationLevel.CheckedChanged += new System.EventHandler(this.RadOccupationLevelCheckedChanged);
            // 
            // radAllOccupationLevels
            // 
            this.radAllOccupationLevels.AutoSize = true;
            this.radAllOccupationLevels.Checked = true;
            this.radAllOccupationLevels.Location = new System.Drawing.Point(12, 5);
            this.radAllOccupationLevels.Name = "radAllOccupationLevels";
            this.radAllOccupationLevels.Size = new System.Drawing.Size(54, 17);
            this.radAllOccupationLevels.TabIndex = 3;
            this.radAllOccupationLevels.TabStop = true;
            this.radAllOccupationLevels.Text = "Todos";
            this.radAllOccupationLevels.UseVisualStyleBackColor = true;
            // 
            // DlgClassOccupationReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(836, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgClassOccupationReport";
            this.Text = "Relatório de Taxa de Ocupação de Turmas";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
