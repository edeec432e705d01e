/*
 * Report dialog listing pupils as paying or in default, where the lateness picked in cmbDays
 * decides who counts as in default. The constructor builds the controls, fills the thresholds, and
 * hands PupilUtil.UpdateHistoryPupilSummary(1) to the shared AsynchronousActionManager singleton
 * instead of calling it inline. When a report is generated, GetFilter sends the selected threshold
 * as Days and GetTemplate supplies the Razor template. The only state the methods share is the
 * cmbDays selection.
 */
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Asynchronous;
using TalnoZa.ComboBox;
using TalnoZa.Patterns;
using WebChartsLib.Html;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
    public class DlgPupilPerformingNonperformingReport : DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components;
        private ComboBox cmbDays;
        private Label label1;

        public DlgPupilPerformingNonperformingReport()
        {
            InitializeComponent();
            LoadFilters();
            // The action returns null and a null DelegateReturn is passed, so the dialog registers
            // no callback for when the summary update completes.
            SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                {
                    PupilUtil.UpdateHistoryPupilSummary(1);
                    return null;
                }, (AsynchronousAction.DelegateReturn) null);


        }

        private void LoadFilters()
        {
            // Item ids are days of lateness: 0 means not yet paid, and n means n days late.
            cmbDays.Items.Add(new ComboBoxItem("Que ainda não efeturam seu pagamento", 0));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 1 dia", 1));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 5 dias", 5));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 10 dias", 10));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 15 dias", 15));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 20 dias", 20));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 25 dias", 25));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 30 dias", 30));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 60 dias", 60));
            cmbDays.Items.Add(new ComboBoxItem("Que estão com o pagamento atrasado há 90 dias", 90));
            // Index 2 is the 5-day entry, so by default pupils five days late count as in default.
            cmbDays.SelectedIndex = 2;
        }


        /// <summary>
        /// The Id goes into the Hashtable as it is, without conversion; the cast is valid because
        /// the combo is DropDownList and has a selection from LoadFilters. With the default
        /// selection, Days is 5.
        /// </summary>
        protected override object GetFilter()
        {

            return new GenericFilter
                       {
                           Values = new Hashtable
                                        {
                                            {"Days", ((ComboBoxItem) cmbDays.SelectedItem).Id}
                                        }
                       };
        }


        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }


        protected override string GetTemplate()
        {
            return RazorReports.PupilPerformingNonperformingReport;
        }


       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the threshold label and the combo to pnlFilter and widens the panel to fit them; no
        /// event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDays = new System.Windows.Forms.ComboBox();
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
            this.lblDescription.Size = new System.Drawing.Size(269, 13);
            this.lblDescription.Text = "Relação completa de alunos adimplentes/inadimplentes";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(273, 13);
            this.lblTitle.Text = "Relatório de Aluno Adimplentes/Inadimplentes";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbDays);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(1139, 75);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Considerar inadimplentes alunos :";
            // 
            // cmbDays
            // 
            this.cmbDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDays.FormattingEnabled = true;
            this.cmbDays.Location = new System.Drawing.Point(7, 36);
            this.cmbDays.Name = "cmbDays";
            this.cmbDays.Size = new System.Drawing.Size(300, 21);
            this.cmbDays.TabIndex = 1;
            // 
            // DlgPupilPerformingNonperformingReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1139, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPupilPerformingNonperformingReport";
            this.Text = "Relatório de Alunos Adimplentes/Inadimplentes";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
