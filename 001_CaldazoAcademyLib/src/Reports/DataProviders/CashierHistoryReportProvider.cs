/*
 * Lists deals for a cashier history report: each deal's id, description, amount, date, operation
 * type and payment method, with the method's name taken from PAYMENT_METHOD. One query with a
 * single date bound goes through DataObjectRow.Select, and rows come back oldest first.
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
    public class CashierHistoryReportProvider : IReportDataProvider
    {
        public CashierHistoryReportProvider()
        {
        }

        public List<DataObjectRow> GetData(params string[] parameters)
        {
            StringBuilder objSQLStatement = new StringBuilder();

            objSQLStatement.Append("SELECT ");
            objSQLStatement.Append("d.ID as deal_id, d.DESCRIPTION as deal_description, ");
            objSQLStatement.Append("d.AMOUNT as deal_amount, d.DEAL_DATE as deal_date, ");
            objSQLStatement.Append("d.OPERATION_TYPE as deal_operation_type, ");
            objSQLStatement.Append("d.PAYMENT_METHOD_ID as deal_payment_method_id, p.NAME as payment_method_name ");
            objSQLStatement.Append("FROM ");
            objSQLStatement.Append("DEAL d INNER JOIN PAYMENT_METHOD p ON (d.PAYMENT_METHOD_ID = p.ID) ");
            objSQLStatement.Append("WHERE ");
            // The bound is tomorrow at midnight, so deals dated any time today still pass "<".
            // Deals whose payment method has no matching row are dropped by the inner join.
            objSQLStatement.Append("d.deal_date < ? ORDER BY DEAL_DATE ASC");

            // The one placeholder is filled with tomorrow's local midnight. There is no PAID
            // condition, unlike the income and expense queries, so unpaid deals appear as well,
            // and the values in parameters are not read.
            List<DataObjectRow> lstDataObjectRow = DataObjectRow.Select(objSQLStatement.ToString(), DateTime.Today.AddDays(1));

            return lstDataObjectRow;
        }
    }
}
