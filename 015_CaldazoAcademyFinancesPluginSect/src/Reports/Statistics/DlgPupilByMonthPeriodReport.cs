/*
 * A Razor report dialog for pupils by month period, with a filter panel that offers a year and a
 * starting date. The constructor defaults the year to the current one and the date to 1 January of
 * the previous year, so in 2025 it shows 01/01/2024. GetFilter passes both choices to the template
 * under the keys "Year" and "InitialDate".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using WebChartsLib.Html;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor;
using TalnoZa.ComboBox;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
    public class DlgPupilByMonthPeriodReport : DlgReportRazorBase
    {
        private IContainer components;
        private System.Windows.Forms.ComboBox cmbYear;
        private Label label4;
        private Label label1;
        private DateTimePicker dtpInitialDate;

        public DlgPupilByMonthPeriodReport()
        {
            InitializeComponent();

            // The upper bound grows with the clock: up to 2029 the list runs 2013 to 2029, and in
            // 2031 it runs 2013 to 2031, which is 19 items.
            for (int i = 2013; i <= Math.Max(2029, DateTime.Now.Year); i++)
                cmbYear.Items.Add(new ComboBoxItem(i.ToString(), i));

            // For example, 2025 gives index 12. This only works while the current year is 2013
            // or later; before that, setting SelectedIndex throws.
            cmbYear.SelectedIndex = DateTime.Now.Year - 2013;
            dtpInitialDate.Value = new DateTime( DateTime.Now.Year - 1, 1, 1 );
        }

        protected override object GetFilter()
        {
            // Year is the Id of the chosen ComboBoxItem, not its display text. The list holds only
            // ComboBoxItem entries, so the cast holds while an item is selected.
            var filter = new GenericFilter
            {
                Values = new Hashtable
                {
                    { "Year", (((ComboBoxItem)cmbYear.SelectedItem).Id) },
                    { "InitialDate", dtpInitialDate.Value }
                }
            };

            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        protected override string GetTemplate()
        {
            return RazorReports.PupilByMonthPeriodReport;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The dd/MM/yyyy custom format hides the time part, which the constructor sets to
        /// midnight.
        /// </summary>
        private void InitializeComponent()
        {
            cmbYear = new System.Windows.Forms.ComboBox();
            label4 = new Label();
            label1 = new Label();
            dtpInitialDate = new DateTimePicker();
            ((ISupportInitialize)picIcon).BeginInit();
            pnlFilter.SuspendLayout();
            SuspendLayout();

            picIcon.Image = Resources.report_321;
            lblDescription.Size = new Size(423, 13);
            lblDescription.Text = "Totalização dos alunos agrupados pela fidelidade do plano  em que estão matriculados.";
            lblTitle.Size = new Size(322, 13);
            lblTitle.Text = "Distribuição dos alunos em relação a fidelidade do plano";

            pnlFilter.Controls.Add(label1);
            pnlFilter.Controls.Add(dtpInitialDate);
            pnlFilter.Controls.Add(cmbYear);
            pnlFilter.Controls.Add(label4);
            pnlFilter.Size = new Size(613, 50);

            cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbYear.FormattingEnabled = true;
            cmbYear.Location = new Point(12, 22);
            cmbYear.Name = "cmbYear";
            cmbYear.Size = new Size(71, 21);
            cmbYear.TabIndex = 43;

            label4.AutoSize = true;
            label4.Location = new Point(9, 6);
            label4.Name = "label4";
            label4.Size = new Size(33, 13);
            label4.TabIndex = 42;
            label4.Text = "Ano :";

            label1.AutoSize = true;
            label1.Location = new Point(115, 6);
            label1.Name = "label1";
            label1.Size = new Size(111, 13);
            label1.TabIndex = 45;
            label1.Text = "Planos posteriores a :";

            dtpInitialDate.CustomFormat = "dd/MM/yyyy";
            dtpInitialDate.Format = DateTimePickerFormat.Custom;
            dtpInitialDate.Location = new Point(118, 22);
            dtpInitialDate.Name = "dtpInitialDate";
            dtpInitialDate.Size = new Size(93, 21);
            dtpInitialDate.TabIndex = 44;

            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(613, 413);
            Location = new Point(0, 0);
            Name = "DlgPupilByMonthPeriodReport";
            Text = "Relatório de Alunos por Período";
            ((ISupportInitialize)picIcon).EndInit();
            pnlFilter.ResumeLayout(false);
            pnlFilter.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
