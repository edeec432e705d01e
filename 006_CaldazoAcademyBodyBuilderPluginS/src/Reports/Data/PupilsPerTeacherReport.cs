/*
 * Builds a parameterless data adapter that counts, for each teacher, the pupils assigned to them.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data
{    
    public class PupilsPerTeacherReport
    {
        public static DbDataAdapter CreatePupilsPerTeacherReportAdapter()
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter da = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            da.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            da.SelectCommand.Connection = (DbConnection)conn;

            StringBuilder sql = new StringBuilder();            

            sql.Append("SELECT TEACHER_PERSON.NAME AS TEACHER_NAME, COUNT(P.ID) AS TOTAL_PUPILS ");
            // Only employees with OFFICE_ID 1 count as teachers here, and only pupils whose STATUS
            // is not 0 are counted.
            sql.Append("FROM PERSON TEACHER_PERSON INNER JOIN EMPLOYEE EMP ON (TEACHER_PERSON.ID=EMP.PERSON_ID AND EMP.OFFICE_ID=1)");
            // All joins are inner, so a teacher with no counted pupils gives no row; grouping is
            // by name, so teachers sharing a name are summed together.
            sql.Append("INNER JOIN PUPIL P ON (EMP.ID=P.TEACHER_EMP_ID) INNER JOIN PERSON PUPIL_PERSON ON (P.PERSON_ID=PUPIL_PERSON.ID AND P.STATUS<>0) GROUP BY TEACHER_NAME;");
        
            da.SelectCommand.CommandText = sql.ToString();
            return da;

        }
    }
}
