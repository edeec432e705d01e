/*
 * Lists the names of pupils who have at least one REL_PUPIL_SCHEME row with a PAY value before
 * today.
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
    public class MonthlyUnsuccessfulReportProvider : IReportDataProvider
    {
        public MonthlyUnsuccessfulReportProvider()
        {
        }

        public List<DataObjectRow> GetData(params string[] parameters)
        {
            StringBuilder objSQLStatement = new StringBuilder();

            objSQLStatement.Append("SELECT per.NAME as pupil_name FROM PERSON per ");
            objSQLStatement.Append("INNER JOIN PUPIL p ON (per.ID=p.PERSON_ID) ");
            objSQLStatement.Append("INNER JOIN REL_PUPIL_SCHEME rps ON ");
            // Grouping by name turns a pupil with several matching rows into one line, and also
            // merges different pupils who share a name.
            objSQLStatement.Append("(rps.PUPIL_ID = p.ID and rps.PAY < ?) GROUP BY per.NAME;  ");

            // The bound is today's local midnight, so any PAY value dated today does not match;
            // the parameters are not read.
            List<DataObjectRow> lstDataObjectRow = DataObjectRow.Select(objSQLStatement.ToString(), DateTime.Today);

            return lstDataObjectRow;
        }
    }
}
