/*
 * Report dialog for a single physical assessment that needs no user filter. The constructor reads
 * the assessment to find its pupil and fills the email fields from that pupil's person record.
 * OnLoad then generates the report at once, using the assessment and pupil ids from GetFilter.
 */
using System.Collections;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using WebChartsLib.Html;

namespace ElleFen.Assessments
{
    public partial class DlgPhysicalAssessmentReport : DlgReportRazorBase
    {
        private readonly long _physicalAssessmentId;
        private readonly long _pupilId;


        public DlgPhysicalAssessmentReport(long physicalAssessmentId)
        {
            InitializeComponent();
            LoadFilters();
            _physicalAssessmentId = physicalAssessmentId;
            var pa = new PhysicalAssessment(_physicalAssessmentId);
            _pupilId = pa.PupilId;

            // The person is looked up by pupil id, so _pupilId must be set from the assessment
            // before this call.
            var person = Person.GetFromPupilId(_pupilId);

            EmailContent = person.Name + ";\r\n\r\n";

            EmailContent += "Segue sua avaliação anexada a esse email.\r\n\r\n";
            // Signs the message with the name from the first row returned by
            // AcademyInfo.SelectAll.
            EmailContent += AcademyInfo.SelectAll()[0].Name;

            EmailSubject += "Avaliação Física";
            Email = person.Mail;
        }

        private void LoadFilters()
        {
            
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad so the base dialog finishes its load work before the report
            // is generated.
            GenerateReport();
        }

        protected override object GetFilter()
        {
            var filter = new GenericFilter
            {
                Values = new Hashtable {
          {"PhysicalAssessmentId", _physicalAssessmentId},
          {"PupilId", _pupilId}
        }
            };
            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            BarChart chart = new BarChart();
        }


        protected override string GetTemplate()
        {
            return ReportsContainer.PhysicalAssessmentReport;
        }
    }
}
