/*
 * Reads expense deals paid within a date range into flat ExpenseModel rows. SelectByPayDate builds
 * SQL with positional parameters, runs it through DataObjectRow.DataSource and converts each row
 * with DataConvert using explicit fallback values. ExpenseModel is the plain carrier it fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class ExpenseQueries
    {   
        /// <summary>
        /// Expenses (operation 2) paid from initialDate to finalDate (both included) with the
        /// statuses given (Paid when none are), one row per deal; Name is the person paid, or the
        /// deal's description when there is none.
        /// </summary>
        public static IEnumerable<ExpenseModel> SelectByPayDate(DateTime initialDate, DateTime finalDate, List<int> payStatus)
        {
            // A null or empty filter falls back to the Paid status, so the IN list always has at
            // least one placeholder and is never rendered as IN ().
            if (payStatus == null || payStatus.Count == 0)
                payStatus = new List<int> { Util.Constants.PayStatus.Paid };
            var parameters = new List<object> { initialDate, finalDate };
            // The parameter order must match the placeholders: the two dates fill the PAY_DATE
            // bounds first, then each status fills one IN slot in list order. For example, a
            // filter of two statuses yields IN (?, ?) and four parameters in total.
            parameters.AddRange(payStatus.Cast<object>());
            var sql = @"SELECT D.ID, D.PERSON_ID, D.PAY_DATE, COALESCE(P.NAME, D.DESCRIPTION) AS NAME, COALESCE(D.AMOUNT, 0) AS AMOUNT,
                               PM.NAME AS PAYMENT_METHOD_NAME, D.PAID
                        FROM DEAL D
                             LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)
                             LEFT JOIN PAYMENT_METHOD PM ON (PM.ID = D.PAYMENT_METHOD_ID)
                        WHERE D.OPERATION_TYPE = 2 AND D.PAY_DATE >= ? AND D.PAY_DATE <= ?
                              AND D.PAID IN (" + string.Join(", ", payStatus.Select(item => "?")) + ")";

            var result = new List<ExpenseModel>();
            foreach (DataRow row in DataObjectRow.DataSource(sql, parameters.ToArray()).Tables[0].Rows)
            {
                // PAID is read once, with 0 as the fallback, so the same value fills Paid and,
                // through GetNameByValue, the readable Status.
                var paid = DataConvert.ToInt32(row["PAID"], 0);
                // Convert.ToString turns DBNull into an empty string, so a deal with no payment
                // method gets an empty PaymentMethodName rather than null.
                result.Add(new ExpenseModel
                {
                    DealId = DataConvert.ToInt64(row["ID"], 0),
                    PersonId = DataConvert.ToInt64(row["PERSON_ID"], 0),
                    PayDate = DataConvert.ToDateTime(row["PAY_DATE"], DateTime.MinValue),
                    Name = Convert.ToString(row["NAME"]),
                    Amount = DataConvert.ToDouble(row["AMOUNT"], 0),
                    PaymentMethodName = Convert.ToString(row["PAYMENT_METHOD_NAME"]),
                    Paid = paid,
                    Status = Util.Constants.PayStatusConst.GetNameByValue(paid)
                });
            }
            return result;
        }
    }

    /// <summary>
    /// One expense row as built by SelectByPayDate, where Status is the display name derived from
    /// Paid.
    /// </summary>
    public class ExpenseModel
    { 
        public long DealId { get; set; }
        public long PersonId { get; set; }
        public DateTime PayDate { get; set; }
        public string Name { get; set; }
        public double Amount { get; set; }
        public string PaymentMethodName { get; set; }
        public int Paid { get; set; }
        public string Status { get; set; }
    }
}
