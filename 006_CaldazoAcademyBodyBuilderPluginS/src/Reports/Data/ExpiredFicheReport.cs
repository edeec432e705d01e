/*
 * Builds, but does not run, a data adapter whose query lists each pupil name whose latest fiche
 * expiration is before the given date, optionally limited to one teacher's pupils. The caller
 * fills it and owns the adapter and its connection, which is left unopened here.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data
{
    public class ExpiredFicheReport
    {
        public static DbDataAdapter CreateExpiredFicheReportAdapter(DateTime initialDate, long employeeId)
        {
            IDbConnection connection = FactoryManager.Instance.DefaultFactory.CreateConnection();

            DbDataAdapter adapter = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();

            adapter.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            adapter.SelectCommand.Connection = (DbConnection)connection;

            StringBuilder queryBuild = new StringBuilder();
            queryBuild.Append(@"SELECT MAX(F.INITIAL_DATE) AS INITIAL_DATE, MAX(F.EXPIRATION_DATE) AS MAX_EXPIRATION, PER.NAME AS PUPIL_NAME ");
            queryBuild.Append(@"FROM FICHE F ");
            queryBuild.Append(@"INNER JOIN PUPIL P ON (P.ID=F.PUPIL_ID) ");
            queryBuild.Append(@"INNER JOIN PERSON PER ON (PER.ID= P.PERSON_ID) ");
            // The constant true condition lets the optional teacher filter start with AND, whether
            // or not it is added.
            queryBuild.Append(@"WHERE 1=1 ");

            // Zero or a negative id means every teacher; @EMPLOYEE_ID is still bound below even
            // when the query does not use it.
            if (employeeId > 0)
            {
                queryBuild.Append(@" AND P.TEACHER_EMP_ID = @EMPLOYEE_ID ");
            }

            // Rows are grouped by name alone, so two pupils sharing a name merge into one row.
            queryBuild.Append(@"GROUP BY PER.NAME ");
            // A pupil counts as expired only when the latest expiration date is strictly before the given
            // date, so one expiring on that exact date is left out.
            queryBuild.Append(@"HAVING MAX(F.EXPIRATION_DATE) < @INITIAL_DATE ");
            queryBuild.Append(@"ORDER BY PUPIL_NAME ");

            adapter.SelectCommand.CommandText = queryBuild.ToString();

            var param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@INITIAL_DATE", initialDate);
            var param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@EMPLOYEE_ID", employeeId);


            adapter.SelectCommand.Parameters.Add(param1);
            adapter.SelectCommand.Parameters.Add(param2);


            return adapter;
        }
    }
}
