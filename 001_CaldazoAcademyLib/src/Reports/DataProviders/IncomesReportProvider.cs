/*
 * Fetches paid deals that have a matching INCOME row within an optional date range, for an incomes
 * report. The two string parameters become the range bounds, bound in order to the placeholders.
 */
using System;
using Caldazo.Academy.Lib.Reports.Tags;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ControlsLib;

namespace Caldazo.Academy.Lib.Reports.DataProviders
{
    public class IncomesReportProvider : IReportDataProvider
    {
        public IncomesReportProvider()
        {
        }

        public List<DataObjectRow> GetData(params string[] parameters)
        {
            DateTime initialDate = DateTime.MinValue;
            DateTime finalDate = DateTime.MaxValue;

            // An empty string keeps the open default (MinValue or MaxValue) for that side; at
            // least two parameters must be passed or the index throws.
            if (parameters[0] != "")
            {
                initialDate = Convert.ToDateTime(parameters[0]);
            }

            if (parameters[1] != "")
            {
                finalDate = Convert.ToDateTime(parameters[1]);
            }

            StringBuilder objSQLStatement = new StringBuilder();

            objSQLStatement.Append("SELECT d.ID as deal_id, d.OPERATION_TYPE as deal_operation_type, d.DESCRIPTION as deal_description, d.AMOUNT as deal_amount, d.DEAL_DATE as deal_date FROM DEAL d ");
            objSQLStatement.Append("INNER JOIN INCOME i ON (d.ID=i.DEAL_ID ) ");
            objSQLStatement.Append("WHERE d.PAID=1 AND d.DEAL_DATE ");
            // Both ends are inclusive, yet a final date given without a time means midnight, which
            // excludes deals later that day; each matching INCOME row yields its own output row.
            objSQLStatement.Append("BETWEEN ? AND ?;  ");

            List<DataObjectRow> lstDataObjectRow = DataObjectRow.Select(objSQLStatement.ToString(), initialDate, finalDate);

            return lstDataObjectRow;
        }
    }
}
