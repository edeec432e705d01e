/*
 * Maps rows of the EXPENSE table to objects through the DataObject base, whose indexer reads and
 * writes columns by name and whose SelectInternal, Insert, Update and Delete run the SQL. The
 * Insert, Update and Delete statics wrap the instance calls for data-source binding, while the
 * other statics build SQL text and return a DataSet, a single row or one Expense. The report
 * methods join DEAL to EXPENSE, PAYMENT_METHOD, CHART_OF_ACCOUNTS and person. ExpenseReport
 * appends each filter's SQL and its positional ? parameter together, so the parameter list grows
 * in the same order as the SQL text, and it calls PaymentMethod.SelectWhere to exclude
 * money-account methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Bound to the EXPENSE table by the base constructor call; each property below reads and
    /// writes one column through the base indexer.
    /// </summary>
    [DataObject]
    public class Expense : DataObject
    {
        public Expense()
            : base("EXPENSE")
        {
            // A new record starts with its chart-of-accounts column explicitly null.
            ChartOfAccountsId = null;
        }

        public Expense(long lngId)
            : base("EXPENSE")
        {
            // Loads the row whose ID equals lngId, passed as the positional ? parameter.
            SelectInternal("SELECT * FROM EXPENSE WHERE ID = ?", lngId);
        }

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long DealId
        {
            get { return Convert.ToInt64(this["DEAL_ID"]); }
            set { this["DEAL_ID"] = value; }
        }

        [DataObjectField(false)]
        public long? ChartOfAccountsId
        {
            get
            {
                // Both DBNull.Value and null read back as a null long?, so an unset chart of
                // accounts never reaches Convert.ToInt64.
                return (this["CHART_OF_ACCOUNTS_ID"] == DBNull.Value || this["CHART_OF_ACCOUNTS_ID"] == null)
                           ? (long?) null
                           : Convert.ToInt64(this["CHART_OF_ACCOUNTS_ID"]);
            }
            // Assigning null stores a null reference in the column, which the getter maps back to
            // null.
            set { this["CHART_OF_ACCOUNTS_ID"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new Expense();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new[] {"ID"}; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new[] {"ID"}; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            var strSQL = new StringBuilder();
            string[] arrBase = {"DEAL_ID"};

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" EXPENSE ");
            // SuperLike builds the match on DEAL_ID from strFind, joined with OR, and returns it
            // as SQL text; no parameters are passed to DataSource.
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrBase, strFind, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(strSQL.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Expense> SelectAll()
        {
            // Only ID and NAME are fetched for each Expense in the returned list.
            return
                new Expense().SelectInternal(new List<Expense>(), "SELECT ID, NAME FROM EXPENSE") as List<Expense>;
        }

        /// <summary>
        /// Consulta estática para utilizar em list and detail layout
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Expense Insert(Expense e)
        {
            // Delegates to the instance Insert and casts the returned DataObject back to Expense.
            return (Expense) e.Insert();
        }

        /// <summary>
        /// Consulta estática para utilizar em list and detail layout
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Expense Update(Expense e)
        {
            return (Expense) e.Update();
        }

        /// <summary>
        /// Deleta a despesa
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Expense e)
        {
            e.Delete();
        }

        /// <summary>
        /// Returns the raw row for lngExpenseId rather than an Expense object; any exception from
        /// SelectSingle passes on to the caller.
        /// </summary>
        public static DataObjectRow Select(long lngExpenseId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" *");
            strSQL.Append(" FROM");
            strSQL.Append(" EXPENSE");
            strSQL.Append(" WHERE id = ?");

            DataObjectRow dorReturn = null;
            try
            {
                dorReturn = DataObjectRow.SelectSingle(strSQL.ToString(), lngExpenseId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dorReturn;
        }

        public static Expense GetByDealId(long lngDealId)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT e.* FROM EXPENSE e INNER JOIN DEAL d ");
            // The inner join with d.ID=? keeps only expenses whose DEAL_ID equals lngDealId.
            strSQL.Append("ON (d.ID=e.DEAL_ID AND d.ID=?)");

            var e = new Expense();
            e.SelectInternal(strSQL.ToString(), lngDealId);

            // When no row matched, Id reads 0 and the method returns null instead of an empty
            // Expense.
            if (e.Id == 0)
                return null;

            return e;
        }

        /// <summary>
        /// Builds a two-level query: the inner SELECT produces per-deal rows for operation type 2
        /// deals with payment method, chart-of-accounts name and person, and the outer SELECT
        /// groups those rows again and sums product_count and amount.
        /// </summary>
        public static DataSet ExpenseReport(DateTime startDate, DateTime endDate, long chartOfAccountsId, long paymentMethodId, List<int> payStatus = null, int dateType = 0)
        {
            // A dateType equal to this value filters and sorts on PAY_DATE; any other value uses
            // DEAL_DATE.
            const int day = 0;


            StringBuilder sql = new StringBuilder();
            var parameters = new List<object>();
            sql.Append("SELECT paid,code,person_id,create_date,person_name,payment_method_name,payment_method_id,pay_date,deal_date,DESCRIPTION,sum(product_count) as product_count,sum(amount) as amount FROM (");
            // COALESCE turns a missing summed amount into 0 before the DECIMAL(10,2) cast, and
            // count(pro.id) counts only joined chart rows that are not null.
            sql.Append("SELECT d.deal_date,d.paid,per.code,d.pay_date,d.create_date,d.person_id,d.description as person_name,PM.NAME as payment_method_name,pm.id as payment_method_id,CAST(COALESCE(SUM(D.AMOUNT), '0') AS DECIMAL(10,2)) AS AMOUNT,count(pro.id) as  product_count ");
            // Deals with no EXPENSE row or no chart of accounts survive the left joins and get a
            // fixed description instead of a null.
            sql.Append(",COALESCE(PRO.name, 'Planos de Contas Desconhecido') AS DESCRIPTION ");
            sql.Append("FROM DEAL D ");
            sql.Append("LEFT JOIN PAYMENT_METHOD PM ON (D.PAYMENT_METHOD_ID = PM.ID) ");

            sql.Append("LEFT JOIN EXPENSE INC ON (INC.DEAL_ID = D.ID) ");
            sql.Append("LEFT JOIN CHART_OF_ACCOUNTS PRO ON (INC.CHART_OF_ACCOUNTS_id = PRO.ID) ");

            sql.Append("LEFT JOIN person per  ON (D.person_id = per.ID) ");
            sql.Append("WHERE  D.OPERATION_TYPE = 2 ");

            // With no payStatus list the report keeps deals whose PAID equals
            // Constants.PayStatus.Paid or PaidSchedule, each passed as a parameter.
            if (payStatus == null)
            {
                sql.Append("AND  (D.PAID = ? ");
                parameters.Add(Constants.PayStatus.Paid);

                sql.Append("OR  D.PAID = ?) ");
                parameters.Add(Constants.PayStatus.PaidSchedule);
            }
            else
            {
                // Status values are written into the SQL as invariant-culture integers joined by
                // or, e.g. {1, 3} gives AND (d.paid=1 or d.paid=3); an empty list makes Aggregate
                // throw InvalidOperationException.
                sql.Append(String.Format("AND ({0})   ",  payStatus.Select(item => "d.paid=" + item.ToString(System.Globalization.CultureInfo.InvariantCulture)).Aggregate((a, b) => a + " or " + b)));
            }



            // Because PRO is left joined, this filter also drops deals that have no chart of
            // accounts, since a null PRO.ID never equals the value.
            if (chartOfAccountsId > 0)
            {
                sql.Append("AND PRO.ID = ? ");
                parameters.Add(chartOfAccountsId);
            }
                

            // A positive id selects one payment method, -2 excludes every method of type
            // Constants.PaymentType.MoneyAccount, and zero or any other negative value adds no
            // payment-method filter.
            if (paymentMethodId > 0)
            {
                sql.Append("AND pm.ID = ? ");
                parameters.Add(paymentMethodId);
            }
            else if(paymentMethodId == -2)
            {
                // One AND pm.ID <> ? clause and one parameter per money-account method, e.g.
                // methods with ids 4 and 7 give two clauses with 4 and 7 appended in that order.
                PaymentMethod.SelectWhere(Constants.PaymentType.MoneyAccount).ForEach(item =>
                {
                    sql.Append("AND pm.ID <> ? ");
                    parameters.Add(item.Id);
                });

            }

            if (dateType == day)
            {
                sql.Append(" and PAY_DATE >= ? and pay_date <= ?");
            }
            else
            {
                sql.Append(" and deal_DATE >= ? and deal_date <= ?");
            }
            // Both bounds are inclusive and are appended after every other filter value, matching
            // their place as the last two placeholders.
            parameters.Add(startDate);
            parameters.Add(endDate);

            // The inner GROUP BY closes the derived table; the outer one merges inner rows that
            // share status, dates, person, payment method and description.
            sql.Append(" group by d.paid,d.deal_date,per.code,d.person_id,d.description,pm.name,pm.id,description,D.PAY_DATE,d.create_date )");
            sql.Append("GROUP BY paid,deal_date,code,pay_date,create_date, DESCRIPTION,payment_method_id,payment_method_name,person_id,person_name ");

            // The first sort key follows the same dateType choice as the date filter.
            if (dateType == day)
            {
                sql.Append(" ORDER BY  pay_date,");
            }
            else
            {
                sql.Append(" ORDER BY  deal_date,");
            }

            sql.Append(" DESCRIPTION,code,person_name,person_id,payment_method_id,payment_method_name,create_date  ");
            
            var objReturn = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());

            return objReturn;
        }

        /// <summary>
        /// Totals paid (PAID = 1) operation type 2 deals that have an EXPENSE row, grouped by the
        /// day of PAY_DATE when changeData is 0 or by its month when it is 1, and by
        /// chart-of-accounts name.
        /// </summary>
        public static DataSet ExpenseReportold(DateTime startDate, DateTime endDate, int changeData, long chartOfAccounts)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT SUM(D.AMOUNT) AS AMOUNT, ");

            if (changeData == 0)
                strSQL.Append("EXTRACT(DAY FROM (D.PAY_DATE)) AS DEAL_DATE ");

            if (changeData == 1)
                strSQL.Append("EXTRACT(MONTH FROM (D.PAY_DATE)) AS DEAL_DATE ");

            // Deals whose expense has no chart of accounts are grouped under a fixed label.
            strSQL.Append(",COALESCE(CH.NAME, 'Sem plano') AS PLANO_DE_CONTAS ");

            strSQL.Append("FROM DEAL D ");
            strSQL.Append("INNER JOIN EXPENSE EX ON (EX.DEAL_ID = D.ID) ");
            strSQL.Append("LEFT JOIN CHART_OF_ACCOUNTS CH ON (CH.ID = EX.CHART_OF_ACCOUNTS_ID) ");
            strSQL.Append("WHERE PAY_DATE >= ? AND PAY_DATE <= ? AND OPERATION_TYPE=2 AND D.PAID = 1 ");

            if (chartOfAccounts > 0)
                strSQL.Append("AND CH.ID = ? ");

            if (changeData == 0)
                strSQL.Append("GROUP BY EXTRACT(DAY FROM(D.PAY_DATE)) ");

            if (changeData == 1)
                strSQL.Append("GROUP BY EXTRACT(MONTH FROM(D.PAY_DATE)) ");

            strSQL.Append(",CH.NAME ");
            // startDate and endDate fill the two date placeholders; chartOfAccounts fills the
            // chart filter when it is positive.
            DataSet objReturn = DataObjectRow.DataSource(strSQL.ToString(), startDate, endDate, chartOfAccounts);

            return objReturn;
        }

        /// <summary>
        /// Gives the same totals as ExpenseReportold without the day or month split: one row per
        /// chart-of-accounts name for paid operation type 2 expense deals whose PAY_DATE falls
        /// within the inclusive range.
        /// </summary>
        public static DataSet ExpenseGraphicReport(DateTime startDate, DateTime endDate, long chartOfAccounts)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT SUM(D.AMOUNT) AS AMOUNT ");
            strSQL.Append(",COALESCE(CH.NAME, 'Sem plano') AS PLANO_DE_CONTAS ");

            strSQL.Append("FROM DEAL D ");
            strSQL.Append("INNER JOIN EXPENSE EX ON (EX.DEAL_ID = D.ID) ");
            strSQL.Append("LEFT JOIN CHART_OF_ACCOUNTS CH ON (CH.ID = EX.CHART_OF_ACCOUNTS_ID) ");
            strSQL.Append("WHERE PAY_DATE >= ? AND PAY_DATE <= ? AND OPERATION_TYPE=2 AND D.PAID = 1 ");

            if (chartOfAccounts > 0)
                strSQL.Append("AND CH.ID = ? ");

            strSQL.Append("GROUP BY CH.NAME ");
            DataSet objReturn = DataObjectRow.DataSource(strSQL.ToString(), startDate, endDate, chartOfAccounts);

            return objReturn;
        }
    }
}
