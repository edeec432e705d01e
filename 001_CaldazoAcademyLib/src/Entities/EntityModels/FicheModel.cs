/*
 * Plain data holder for a fiche row: a nullable start date, employee and pupil names with nullable
 * codes, an integer status and a required creation date.
 */
using System;

namespace Caldazo.Academy.Lib.Entities.EntityModels
{
    public class FicheModel
    {
        public DateTime? InitialDate { get; set; }
        public string EmployeeName { get; set; }
        public long? EmployeeCode { get; set; }
        public string PupilName { get; set; }
        public long? PupilCode { get; set; }
        public int Status { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
