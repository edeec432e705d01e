using Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Controls;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Razor;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
using TalnoZa.KurupiText;
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Dialogs
{
    /// <summary>
    /// Dialogo de relatório com os alunos que possuem ao menos uma turma aferida,
    /// ou seja, ao menos uma aferição na avaliação (MeasurementTypeGroup) 
    /// </summary>
    public partial class DlgMeasuredPupilsReport : DlgReportRazorBase
    {
        public DlgMeasuredPupilsReport() : base()
        {
            // Must run first, because htbFilter and the other controls are only created inside
            // InitializeComponent.
            InitializeComponent();
           
            htbFilter.Items.Add(new KurupiTextItem("Todos", Pupil.ReportDelayFilters.All));
            htbFilter.Items.Add(new KurupiTextItem("Atrasados", Pupil.ReportDelayFilters.Expired));
            htbFilter.Items.Add(new KurupiTextItem("Adiantados", Pupil.ReportDelayFilters.Ahead));
            htbFilter.Items.Add(new KurupiTextItem("Normais", Pupil.ReportDelayFilters.Normal));

            htbFilter.SelectedItem = htbFilter.Items.Cast<KurupiTextItem>().First();
            // Subscribed after the default selection is set, which is why UpdateFilterUi is called
            // once by hand below.
            htbFilter.SelectionChanged += (object sender, EventArgs args) => UpdateFilterUi();

            UpdateFilterUi();
        }

        private void UpdateFilterUi()
        {
        }

        /// <summary>
        /// Values are stored under string keys, so renaming a key changes what any consumer of this
        /// filter finds.
        /// </summary>
        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter();

            //Preenche filtros comuns a todos os alunos (academia e data)
            filterControl.FillFilter(filter);

            //Preenche as opções de filtro para este tipo de relatório
            
            filter.Values["delayFilter"] = htbFilter.SelectedValue;

            // The range is passed as selected, with no check here that the start is before the
            // end.
            filter.Values["startDate"] = rngDateFilter.StartDate;
            filter.Values["endDate"] = rngDateFilter.EndDate;

            filter.Values["showReportByExercise"] = chkReportByExercises.Checked;

            return filter;
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.MeasuredPupilsReport;
        }

        protected override void OnBeforeGenerateReport()
        {
            ReportStyle style = new ReportStyle();
        }

    }
}
