/*
 * Counts pupils per teacher name, taking only employees with OFFICE_ID 1 and pupils whose status
 * is not 0; parameters are ignored.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.DataProviders
{
    public class PupilsPerTeacherReportProvider : IReportDataProvider
    {
        public List<DataObjectRow> GetData(params string[] parameters)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT teacher_person.NAME as teacher_name, COUNT(p.ID) as total_pupils ");
            sb.Append("FROM PERSON teacher_person INNER JOIN EMPLOYEE emp ON (teacher_person.ID=emp.PERSON_ID AND emp.OFFICE_ID=1)");
            // Inner joins drop teachers with no qualifying pupils, and grouping by name merges
            // teachers who share a name.
            sb.Append("INNER JOIN PUPIL p ON (emp.ID=p.TEACHER_EMP_ID) INNER JOIN PERSON PUPIL_PERSON ON (P.PERSON_ID=PUPIL_PERSON.ID AND p.status<>0) GROUP BY teacher_name;  ");
                
            List<DataObjectRow> queryResult = DataObjectRow.Select(sb.ToString());

            return queryResult;
        }
    }
}
