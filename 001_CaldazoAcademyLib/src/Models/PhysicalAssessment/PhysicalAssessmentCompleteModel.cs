/*
 * Serializable data holder for one completed physical assessment: pupil and employee identity, the
 * assessment's version, type, date and next date, and its nested PhysicalAssessmentModel.
 */
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment
{
    [Serializable]
    public class PhysicalAssessmentCompleteModel
    {
        public PhysicalAssessmentCompleteModel()
        {
            // Starts the nested model as a non-null instance, so callers can set its fields
            // without creating it first.
            this.PhysicalAssessmentModel = new PhysicalAssessmentModel();
        }

        public long Id { get; set; }
        public long PupilId { get; set; }
        public string PupilName { get; set; }
        public string PupilCode { get; set; }
        public long EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public long PhysicalAssessmentVersion { get; set; }
        public long PhysicalAssessmentType { get; set; }
        public DateTime PhysicalAssessmentDate { get; set; }
        public DateTime PhysicalAssessmentNextDate { get; set; }
        public PhysicalAssessmentModel PhysicalAssessmentModel { get; set; }
    }
}
