/*
 * Builds, without running it, a data adapter whose select command lists every frequency date
 * recorded for one person's code, newest first, with the pupil's name on each row, ready for the
 * caller to fill a table.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data
{
    public class FrequencyReport
    {
        public static DbDataAdapter CreateFrequencyReportAdapter(long lngPupilCode)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter da = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            da.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            da.SelectCommand.Connection = (DbConnection)conn;

            StringBuilder sql = new StringBuilder();
            // Because both joins are inner, a person without a pupil row or without any frequency
            // rows gives an empty result, not a row with a null date.
            sql.Append("SELECT PER.NAME AS PUPIL_NAME, F.FREQUENCY_DATE AS FREQ_DATE" +
            " FROM PERSON PER INNER JOIN PUPIL P ON (PER.ID=P.PERSON_ID)" +
            " INNER JOIN FREQUENCY F ON (P.ID=F.PUPIL_ID)" +
            " WHERE PER.CODE=@PERSON_CODE ORDER BY F.FREQUENCY_DATE DESC");

            da.SelectCommand.CommandText = sql.ToString();

            DbParameter paraPersonCode = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                ("@PERSON_CODE", lngPupilCode);

            da.SelectCommand.Parameters.Add(paraPersonCode);

            return da;
        }
    }
}
