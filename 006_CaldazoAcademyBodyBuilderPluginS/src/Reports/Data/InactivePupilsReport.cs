/*
 * Builds a data adapter that lists pupils whose most recent frequency is at or before a cutoff
 * numDays before today, returning each name with that last date.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data
{
    public class InactivePupilsReport
    {
        public static DbDataAdapter CreateInactivePupilsReportAdapter(int numDays)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter da = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            da.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            da.SelectCommand.Connection = (DbConnection)conn;

            StringBuilder sql = new StringBuilder();
            
            sql.Append("SELECT PER.NAME AS PUPIL_NAME, MAX(F.FREQUENCY_DATE) AS LAST_DATE ");
            sql.Append("FROM PERSON PER INNER JOIN PUPIL P ON (P.PERSON_ID=PER.ID) ");
            // Pupils without any frequency row never appear, and rows are grouped by name, so
            // pupils sharing a name form one row.
            sql.Append("INNER JOIN FREQUENCY F ON (F.PUPIL_ID=P.ID) GROUP BY PUPIL_NAME ");
            sql.Append("HAVING MAX(F.FREQUENCY_DATE) <= @SPECIFIED_DAY");

            da.SelectCommand.CommandText = sql.ToString();

            // DateTime.Today is midnight, so with numDays 30 the cutoff is midnight 30 days ago; a
            // last visit at 10:00 on that day is later than the cutoff and leaves the pupil out.
            DbParameter paraSpecifiedDay = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                ("@SPECIFIED_DAY", DateTime.Today.AddDays(-numDays));

            da.SelectCommand.Parameters.Add(paraSpecifiedDay);

            return da;
        }
    }
}
