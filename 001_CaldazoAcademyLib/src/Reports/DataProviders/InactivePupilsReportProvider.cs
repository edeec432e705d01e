/*
 * Reports pupils whose latest FREQUENCY date is older than a given number of days, along with that
 * last date. The day count in parameters[0] becomes a cutoff before today.
 */
using System;
using Caldazo.Academy.Lib.Reports.Tags;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ControlsLib;
using System.ServiceProcess;

namespace Caldazo.Academy.Lib.Reports.DataProviders
{
    public class InactivePupilsReportProvider : IReportDataProvider
    {
        public InactivePupilsReportProvider()
        {
        }

        public List<DataObjectRow> GetData(params string[] parameters)
        {
            StringBuilder objSQLStatement = new StringBuilder();
            int iDaysInactive = Convert.ToInt32(parameters[0]);

            objSQLStatement.Append("SELECT PER.NAME AS PUPIL_NAME, MAX(F.FREQUENCY_DATE) AS LAST_DATE ");
            objSQLStatement.Append("FROM PERSON PER INNER JOIN PUPIL P ON (P.PERSON_ID=PER.ID) ");
            objSQLStatement.Append("INNER JOIN FREQUENCY F ON (F.PUPIL_ID=P.ID) GROUP BY PUPIL_NAME ");
            objSQLStatement.Append("HAVING MAX(F.FREQUENCY_DATE) < ?");

            // The cutoff is local midnight N days back: with 30, a pupil last seen 31 days ago is
            // listed, one seen at midnight exactly 30 days ago is not. Pupils with no FREQUENCY
            // rows drop out of the inner join, and pupils sharing a name are grouped together.
            List<DataObjectRow> lstDataObjectRow = DataObjectRow.Select(objSQLStatement.ToString(), DateTime.Today.AddDays(-iDaysInactive));

            return lstDataObjectRow;
        }
    }
}
