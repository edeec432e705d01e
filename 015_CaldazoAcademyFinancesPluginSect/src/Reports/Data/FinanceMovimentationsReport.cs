/*
 * Builds the SQL for the finance, class and pupil reports and returns it either as a DbDataAdapter
 * that has not run yet or as a DataSet that is already filled. Most methods ask FactoryManager's
 * default factory for a connection, an adapter and a command, assemble the SQL piece by piece in a
 * StringBuilder, and attach named @ parameters, so the query only runs when the caller calls Fill.
 * FinancesMovimentations and PupilsMaturityPayDate instead use positional ? placeholders with an
 * object list and run at once through DataObjectRow.DataSource, so each placeholder and its list
 * entry must stay in the same order. Optional filters are switched on by sentinel values, mostly 0
 * or -1. Every call builds its own objects, and no state is shared between methods.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data.OleDb;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Data
{
    /// <summary>
    /// Classe que representa as consultas utilizadas para atualização dos RelatReports.
    /// </summary>
    public class FinanceMovimentationsReport
    {
        /// <summary>
        /// Método que busca no banco os dados do fluxo de caixa
        /// </summary>
        /// <param name="startDate">Data de inicio</param>
        /// <param name="endDate">Data de fim</param>
        /// <param name="lngEmployeeId">Id do funcionário</param>
        /// <returns></returns>
        public static DbDataAdapter CreateCashierFlowReportAdapter(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            // The connection is given to the command without being opened. DbDataAdapter.Fill
            // opens a closed connection for the fill and closes it again, so callers of these
            // adapters don't open or close it themselves. The same setup of factory connection,
            // adapter and SelectCommand starts almost every method in this class.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT  D.DESCRIPTION AS DESCRIPTION, ");
            query.Append("D.OPERATION_TYPE AS OPERATION_TYPE, ");
            query.Append("D.AMOUNT AS AMOUNT, ");
            // The column named DEAL_DATE carries D.PAY_DATE, so a report bound to DEAL_DATE shows
            // the pay date, and the range filter and the ordering below also use PAY_DATE.
            query.Append("D.PAY_DATE AS DEAL_DATE, ");
            query.Append("D.PAID AS PAID ");
            query.Append("FROM DEAL D ");
            // Both joins are inner, so a deal with no ACTIVE_CASHIER_PAID_ID, or whose cashier has
            // no matching EMPLOYEE row, is left out of the cash flow even when the employee filter
            // is off.
            query.Append("INNER JOIN ACTIVE_CASHIER AC ON (AC.ID=D.ACTIVE_CASHIER_PAID_ID) ");
            query.Append("INNER JOIN EMPLOYEE E ON (E.ID=AC.EMPLOYEE_ID) ");
            query.Append("WHERE PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE ");
            // An employee id of 0 means every employee: no clause is added, so the query returns
            // all cashiers' deals in the range. Any other value, for example 7, appends "AND
            // E.ID=@EMPLOYEE_ID" before the ORDER BY.
            if (lngEmployeeId != 0)
            {
                query.Append("AND E.ID=@EMPLOYEE_ID ");
            }
            query.Append("ORDER BY D.PAY_DATE ");
            dapnt.SelectCommand.CommandText = query.ToString();
            // Each parameter name must match its @ placeholder in the query text exactly,
            // including the @ sign. The values are held in the parameters and are never pasted
            // into the SQL text.
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@EMPLOYEE_ID", lngEmployeeId);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Returns one row per paid deal handled by the given employee's cashier, with payment
        /// method, scheme description and the linked person. Here the employee clause is always
        /// part of the WHERE, so 0 is not a wildcard and only matches an employee whose ID is 0.
        /// </summary>
        public static DbDataAdapter GetExpenses(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            query.Append("d.PAY_DATE as PAY_DATE, ");
            query.Append("d.AMOUNT as AMOUNT, ");
            query.Append("pd.NAME as PAYMENT_METHOD_NAME, ");
            query.Append("d.OPERATION_TYPE as OPERATION_TYPE, ");
            query.Append("pd.PAYMENT_TYPE as PAYMENT_TYPE, ");
            query.Append("sc.DESCRIPTION as DESCRIPTION, ");
            query.Append("psn.NAME AS PERSON_NAME, ");
            query.Append("psn.CODE as PERSON_CODE ");
            query.Append("FROM DEAL d ");
            query.Append("INNER JOIN PAYMENT_METHOD pd ON (PD.ID = d.PAYMENT_METHOD_ID) ");
            query.Append("INNER JOIN ACTIVE_CASHIER ac ON (ac.ID = d.ACTIVE_CASHIER_PAID_ID) ");
            query.Append("INNER JOIN EMPLOYEE em ON (em.ID = AC.EMPLOYEE_ID) ");
            query.Append("INNER JOIN PERSON ps ON (ps.ID = em.PERSON_ID) ");
            // These left joins walk from the deal to its pupil scheme and then to SCHEME for the
            // DESCRIPTION column. A deal with no REL_PUPIL_SCHEME_ID still appears, with a null
            // DESCRIPTION, and PERSON_NAME and PERSON_CODE stay null when the deal has no person.
            query.Append("LEFT JOIN REL_PUPIL_SCHEME rpc ON (rpc.ID = d.REL_PUPIL_SCHEME_ID) ");
            query.Append("LEFT JOIN SCHEME sc ON (sc.ID = rpc.SCHEME_ID) ");
            query.Append("LEFT JOIN PERSON psn ON (psn.ID = d.PERSON_ID)");
            query.Append("LEFT JOIN (SELECT rpsc.ID, sc.DESCRIPTION from REL_PUPIL_SCHEME rpsc ");
            query.Append("LEFT JOIN SCHEME sc ON (sc.ID = rpsc.SCHEME_ID)) result ON (result.ID = d.REL_PUPIL_SCHEME_ID) ");
            query.Append("LEFT JOIN PUPIL p  ON (p.PERSON_ID = d.PERSON_ID) ");
            // The same filter is used by GetExpenses, GetEmployeeWhitDrawal and GetAmount: deals
            // of operation type 1 or 2, with PAID = 1, paid in the inclusive range, through the
            // given employee's cashier. Keep the three copies in step, or the detail rows and the
            // totals will disagree.
            query.Append("WHERE em.ID = @EMPLOYEE_ID AND (d.OPERATION_TYPE = 1 OR d.OPERATION_TYPE = 2) AND PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE AND d.PAID = 1 ");
            // GetExpenses and GetAmount take the rows whose withdrawal flag is not 1, and
            // GetEmployeeWhitDrawal takes the rows where it is 1. Under SQL comparison rules, a
            // row whose IS_EMPLOYEE_WITHDRAWAL is NULL matches neither test, so it is counted by
            // none of the three.
            query.Append("AND d.IS_EMPLOYEE_WITHDRAWAL <> 1 ");
            query.Append("ORDER BY d.PAY_DATE");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@EMPLOYEE_ID", lngEmployeeId);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Totals the employee-withdrawal deals per payment method, using the same range, employee
        /// and paid filters as GetExpenses. It returns one row for each payment method name that
        /// has at least one matching deal.
        /// </summary>
        public static DbDataAdapter GetEmployeeWhitDrawal(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            query.Append("pd.name as PAYMENT_METHOD_NAME, ");
            // The amounts are added as stored, with no sign change for operation type. A
            // withdrawal of 30 of type 1 and one of 20 of type 2 through the same method give an
            // AMOUNT of 50, whereas GetAmount would give 10.
            query.Append("SUM(amount) as AMOUNT ");
            query.Append("FROM DEAL d ");
            query.Append("INNER JOIN PAYMENT_METHOD pd ON (PD.ID = d.PAYMENT_METHOD_ID) ");
            query.Append("INNER JOIN ACTIVE_CASHIER ac ON (ac.ID = d.ACTIVE_CASHIER_PAID_ID) ");
            query.Append("INNER JOIN EMPLOYEE em ON (em.ID = AC.EMPLOYEE_ID) ");
            query.Append("INNER JOIN PERSON ps ON (ps.ID = em.PERSON_ID) ");
            query.Append("LEFT JOIN REL_PUPIL_SCHEME rpc ON (rpc.ID = d.REL_PUPIL_SCHEME_ID) ");
            query.Append("LEFT JOIN SCHEME sc ON (sc.ID = rpc.SCHEME_ID) ");
            query.Append("LEFT JOIN PERSON psn ON (psn.ID = d.PERSON_ID)");
            query.Append("WHERE em.ID = @EMPLOYEE_ID AND (d.OPERATION_TYPE = 1 OR d.OPERATION_TYPE = 2) AND PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE AND d.PAID = 1 ");
            query.Append("AND d.IS_EMPLOYEE_WITHDRAWAL = 1 ");
            query.Append("GROUP BY pd.NAME");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@EMPLOYEE_ID", lngEmployeeId);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Returns the net total per payment method for the employee's paid, non-withdrawal deals.
        /// The grouping and filters match GetExpenses, so summing that method's detail rows with
        /// the same sign rule gives this figure.
        /// </summary>
        public static DbDataAdapter GetAmount(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            query.Append("pd.name as DESCRIPTION_DEAL, ");
            // Type 2 amounts are negated before summing. For a method with a type 1 deal of 150
            // and a type 2 deal of 40, AMOUNT_DEAL is 150 - 40 = 110, labelled with the method
            // name in DESCRIPTION_DEAL.
            query.Append("SUM(IIF(d.OPERATION_TYPE = 2, -amount, amount)) as AMOUNT_DEAL ");
            query.Append("FROM DEAL d ");
            query.Append("INNER JOIN PAYMENT_METHOD pd ON (PD.ID = d.PAYMENT_METHOD_ID) ");
            query.Append("INNER JOIN ACTIVE_CASHIER ac ON (ac.ID = d.ACTIVE_CASHIER_PAID_ID) ");
            query.Append("INNER JOIN EMPLOYEE em ON (em.ID = AC.EMPLOYEE_ID) ");
            query.Append("INNER JOIN PERSON ps ON (ps.ID = em.PERSON_ID) ");
            query.Append("LEFT JOIN REL_PUPIL_SCHEME rpc ON (rpc.ID = d.REL_PUPIL_SCHEME_ID) ");
            query.Append("LEFT JOIN SCHEME sc ON (sc.ID = rpc.SCHEME_ID) ");
            query.Append("LEFT JOIN PERSON psn ON (psn.ID = d.PERSON_ID)");
            query.Append("WHERE em.ID = @EMPLOYEE_ID AND (d.OPERATION_TYPE = 1 OR d.OPERATION_TYPE = 2) AND PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE AND d.PAID = 1 ");
            query.Append("AND d.IS_EMPLOYEE_WITHDRAWAL <> 1 ");
            query.Append("GROUP BY pd.NAME");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@EMPLOYEE_ID", lngEmployeeId);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Lists deals linked to pupils by DEAL_DATE rather than by pay date, with no PAID filter.
        /// Unpaid deals are included, and their PAID value is returned for the report to show.
        /// </summary>
        public static DbDataAdapter PupilPaymentReport(DateTime startDate, DateTime endDate, long personId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            query.Append("D.DESCRIPTION AS DESCRIPTION, D.OPERATION_TYPE AS OPERATION_TYPE, D.AMOUNT AS AMOUNT, D.DEAL_DATE AS DEAL_DATE, D.PAID AS PAID ");
            query.Append("FROM DEAL D ");
            query.Append("INNER JOIN PERSON P ON (P.ID = D.PERSON_ID) ");
            // The inner join to PUPIL keeps only deals whose person is a pupil. Deals for people
            // who are not pupils never appear, even when no pupil filter is set.
            query.Append("INNER JOIN PUPIL PUP ON (P.ID = PUP.PERSON_ID) ");
            query.Append("WHERE D.DEAL_DATE >= @START_DATE AND D.DEAL_DATE <= @END_DATE ");
            // The value passed as personId is compared with PUP.ID, the id of the PUPIL row, not
            // with P.ID. Zero or a negative value skips the filter and lists every pupil's deals
            // in the range.
            if (personId > 0)
            {
                query.Append("AND PUP.ID = @PUPIL_ID ");
            }
            query.Append("ORDER BY D.DEAL_DATE ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@PUPIL_ID", personId);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Metodo para gerar relatorio de despesa.
        /// </summary>
        /// <param name="startDate">Data inicial</param>
        /// <param name="endDate">Data final</param>
        /// <param name="changeData">Mês ou dia</param>
        /// <returns>Cria DbDataAdapter.</returns>
        public static DbDataAdapter CreateExpenseReportAdapter(DateTime startDate, DateTime endDate, int changeData, long chartOfAccounts)
        {
            // Sums paid expense deals per time bucket and per chart of accounts. Each row holds
            // the total, the day or month number in DEAL_DATE, and the chart name in
            // PLANO_DE_CONTAS.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT SUM(D.AMOUNT) AS AMOUNT, ");
            // changeData picks the bucket: 0 takes the day of the month from PAY_DATE and 1 takes
            // the month number. The same value picks the matching GROUP BY expression further
            // down, so the selected column and the grouping stay the same.
            if (changeData == 0)
            {
                query.Append("EXTRACT(DAY FROM (D.PAY_DATE)) AS DEAL_DATE ");
            }
            if (changeData == 1)
            {
                query.Append("EXTRACT(MONTH FROM (D.PAY_DATE)) AS DEAL_DATE ");
            }
            // An expense with no chart of accounts gets the fixed label 'Sem plano' through
            // COALESCE, so it still has a readable group name in the report.
            query.Append(",COALESCE(CH.NAME, 'Sem plano') AS PLANO_DE_CONTAS ");
            query.Append("FROM DEAL D ");
            // The inner join to EXPENSE keeps only deals that have an expense row. The left join
            // to CHART_OF_ACCOUNTS keeps those expenses even when they have no chart, and CH.NAME
            // is then null.
            query.Append("INNER JOIN EXPENSE EX ON (EX.DEAL_ID = D.ID) ");
            query.Append("LEFT JOIN CHART_OF_ACCOUNTS CH ON (CH.ID = EX.CHART_OF_ACCOUNTS_ID) ");
            query.Append("WHERE PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE AND OPERATION_TYPE=2 AND D.PAID = 1 ");
            // A positive chart id limits the totals to that chart. Because the comparison is on
            // CH.ID in the WHERE clause, expenses with no chart, which would show as 'Sem plano',
            // drop out whenever this filter is on.
            if (chartOfAccounts > 0)
            {
                query.Append("AND CH.ID = @CHART_OF_ACCOUNTS ");
            }
            // Grouping by day of month adds up the same day number across different months. A
            // range covering two months puts an expense paid on the 5th of each into the same
            // DEAL_DATE 5 row. In the same way, month grouping merges the same month from
            // different years.
            if (changeData == 0)
            {
                query.Append("GROUP BY EXTRACT(DAY FROM(D.PAY_DATE)) ");
            }
            if (changeData == 1)
            {
                query.Append("GROUP BY EXTRACT(MONTH FROM(D.PAY_DATE)) ");
            }
            // CH.NAME is added to the GROUP BY, so each bucket is split per chart. Day 5 with two
            // charts gives two rows, and the null-chart expenses form their own 'Sem plano' row.
            query.Append(",CH.NAME ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@CHART_OF_ACCOUNTS", chartOfAccounts);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Sums paid income deals (operation type 1) per day or month bucket and per product
        /// description. changeData works as in CreateExpenseReportAdapter, and product plays the
        /// role of the chart of accounts filter.
        /// </summary>
        public static DbDataAdapter CreateIncomeReportAdapter(DateTime startDate, DateTime endDate, int changeData, long product)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            // Per group, the product-line amounts are used when any exist, otherwise the deal
            // amounts, and '0' when both sums are null; the result is then cast to DECIMAL(10,2).
            // For example, a paid income deal of 100 with no REL_INCOME_PRODUCT rows has a null
            // RIP.AMOUNT, so it adds 100 to the 'Sem plano' group.
            query.Append("SELECT CAST(COALESCE(COALESCE(SUM(RIP.AMOUNT), SUM(D.AMOUNT)), '0') AS DECIMAL(10,2)) AS AMOUNT ");
            if (changeData == 0)
            {
                query.Append(",EXTRACT(DAY FROM (D.PAY_DATE)) AS DEAL_DATE ");
            }
            if (changeData == 1)
            {
                query.Append(",EXTRACT(MONTH FROM (D.PAY_DATE)) AS DEAL_DATE ");
            }
            query.Append(",COALESCE(PRO.DESCRIPTION, 'Sem plano') AS DESCRIPTION ");
            query.Append("FROM DEAL D ");
            // All three joins are left joins, so an income deal with no INCOME row or no product
            // lines is still counted, with a null PRO.DESCRIPTION that becomes 'Sem plano'.
            query.Append("LEFT JOIN INCOME INC ON (INC.DEAL_ID = D.ID) ");
            query.Append("LEFT JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID) ");
            query.Append("LEFT JOIN PRODUCT PRO ON (RIP.PRODUCT_ID = PRO.ID) ");
            query.Append("WHERE PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE AND D.PAID = 1 AND D.OPERATION_TYPE = 1 ");
            // A positive product id compares PRO.ID in the WHERE clause. Deals with no product
            // line have a null PRO.ID, so they, and the 'Sem plano' group, are left out while this
            // filter is on.
            if (product > 0)
            {
                query.Append("AND PRO.ID = @PRODUCT ");
            }
            if (changeData == 0)
            {
                query.Append("GROUP BY EXTRACT(DAY FROM(D.PAY_DATE)) ");
            }
            if (changeData == 1)
            {
                query.Append("GROUP BY EXTRACT(MONTH FROM(D.PAY_DATE)) ");
            }
            query.Append(", PRO.DESCRIPTION ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@PRODUCT", product);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Builds the same income totals as CreateIncomeReportAdapter, but without a day or month
        /// bucket: one row per product description covers the whole range, with the same fallback
        /// to deal amounts and the same 'Sem plano' label.
        /// </summary>
        public static DbDataAdapter CreateIncomeGraphicReportAdapter(DateTime startDate, DateTime endDate, long product)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT CAST(COALESCE(COALESCE(SUM(RIP.AMOUNT), SUM(D.AMOUNT)), '0') AS DECIMAL(10,2)) AS AMOUNT ");
            query.Append(",COALESCE(PRO.DESCRIPTION, 'Sem plano') AS DESCRIPTION ");
            query.Append("FROM DEAL D ");
            query.Append("LEFT JOIN INCOME INC ON (INC.DEAL_ID = D.ID) ");
            query.Append("LEFT JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID) ");
            query.Append("LEFT JOIN PRODUCT PRO ON (RIP.PRODUCT_ID = PRO.ID) ");
            query.Append("WHERE PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE AND D.PAID = 1 AND D.OPERATION_TYPE = 1 ");
            if (product > 0)
            {
                query.Append("AND PRO.ID = @PRODUCT ");
            }
            query.Append("GROUP BY PRO.DESCRIPTION ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@PRODUCT", product);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Unlike the adapter methods, this runs the query at once and returns a filled DataSet. It
        /// selects deals paid in one calendar month of one year, with the pupil's name and code,
        /// and '-' where a value is missing.
        /// </summary>
        public static DataSet FinancesMovimentations(int year, int month, long lngEmployeeId)
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT  D.DESCRIPTION AS DESCRIPTION, ");
            query.Append("D.OPERATION_TYPE AS OPERATION_TYPE, ");
            query.Append("D.AMOUNT AS AMOUNT, ");
            query.Append("D.PAID AS PAID, ");
            query.Append("COALESCE(D.PAY_DATE, '-') AS PAY_DATE, ");
            query.Append("D.DEAL_DATE AS DEAL_DATE, ");
            // The left joins to PUPIL and PERSON keep deals with no person. Their PUPIL_NAME and
            // CODE come back as '-' instead of null.
            query.Append("COALESCE(PER.NAME, '-') AS PUPIL_NAME, ");
            query.Append("COALESCE(PER.CODE, '-') AS CODE ");
            query.Append("FROM DEAL D ");
            query.Append("INNER JOIN ACTIVE_CASHIER AC ON (AC.ID=D.ACTIVE_CASHIER_PAID_ID) ");
            query.Append("INNER JOIN EMPLOYEE E ON (E.ID=AC.EMPLOYEE_ID) ");
            query.Append("LEFT JOIN PUPIL P ON (P.PERSON_ID = D.PERSON_ID) ");
            query.Append("LEFT JOIN PERSON PER ON (PER.ID = D.PERSON_ID) ");  
            // The ? placeholders are bound by position. The "\r\n" and spaces inside the literal
            // only add whitespace to the SQL text and do not change the query.
            query.Append("WHERE extract(month from d.PAY_DATE)  = ?  AND  extract(year from d.PAY_DATE) = ? \r\n                         AND (D.PAID = ? or D.PAID = ?) ");
            // The list order must follow the placeholders: month first, then year, then the two
            // accepted PAID values. For example, month 3 and year 2 000 become {3, 2000, Paid,
            // PaidSchedule}, and a row passes when D.PAID equals either status from the imported
            // Constants.
            List<object> parameters = new List<object> { month, year, PayStatus.Paid, PayStatus.PaidSchedule };
            // The employee clause is appended after the status test, so its value is added to the
            // end of the list and lines up with the last placeholder. With 0, both are skipped and
            // every cashier's deals are returned.
            if (lngEmployeeId != 0)
            {
                query.Append(" AND E.ID = ? ");
                parameters.Add(lngEmployeeId);
            }
            query.Append("ORDER BY D.PAY_DATE ");
            // DataObjectRow.DataSource receives the finished SQL text and the values in
            // placeholder order, and its result is passed straight back to the caller.
            DataSet source = DataObjectRow.DataSource(query.ToString(), parameters.ToArray());
            return source;
        }
        /// <summary>
        /// Método que cria o adapter das movimentações financeiras no período.
        /// </summary>
        /// <returns>Retorna DbDataAdapter.</returns>
        public static DbDataAdapter CreateFinanceMovimentationsReportAdapter(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            // Lists deals in a date range through any cashier. The range and the ordering use
            // D.DEAL_DATE, while the output column named DEAL_DATE carries D.PAY_DATE, so the
            // dates shown may differ from the dates used for selection.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT  D.DESCRIPTION AS DESCRIPTION, ");
            query.Append("D.OPERATION_TYPE AS OPERATION_TYPE, ");
            query.Append("D.AMOUNT AS AMOUNT, ");
            query.Append("D.PAID AS PAID, ");
            query.Append("D.PAY_DATE AS DEAL_DATE ");
            query.Append("FROM DEAL D ");
            query.Append("INNER JOIN ACTIVE_CASHIER AC ON (AC.ID=D.ACTIVE_CASHIER_PAID_ID) ");
            query.Append("INNER JOIN EMPLOYEE E ON (E.ID=AC.EMPLOYEE_ID) ");
            // The DEAL_DATE in the WHERE clause is the table column, not the output alias, because
            // the SELECT list's alias applies to D.PAY_DATE.
            query.Append("WHERE DEAL_DATE >= @START_DATE AND DEAL_DATE <= @END_DATE ");
            query.Append("ORDER BY D.DEAL_DATE ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            return dapnt;
        }

        /// <summary>
        /// Returns one ungrouped row per paid deal of operation type 1 or 2 in the pay-date range,
        /// with its payment method name. No employee filter is applied, so deals from every cashier
        /// are included.
        /// </summary>
        public static DbDataAdapter Graphic(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            query.Append("D.OPERATION_TYPE AS OPERATION_TYPE, ");
            query.Append("D.AMOUNT AS AMOUNT, ");
            query.Append("PD.NAME as PAYMENT_METHOD_NAME, ");
            query.Append("D.PAY_DATE AS DEAL_DATE ");
            query.Append("FROM DEAL D ");
            // The inner join drops deals with no payment method, so the rows here can be fewer
            // than the paid deals in the same range.
            query.Append("INNER JOIN PAYMENT_METHOD pd ON (PD.ID = d.PAYMENT_METHOD_ID) ");
            query.Append("WHERE PAY_DATE >= @START_DATE AND PAY_DATE <= @END_DATE ");
            query.Append("AND D.PAID = 1 ");
            query.Append("AND (D.OPERATION_TYPE = 1 OR D.OPERATION_TYPE = 2) ");
            query.Append("ORDER BY D.PAY_DATE ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@START_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@END_DATE", endDate);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            return dapnt;
        }

        /// <summary>
        /// Counts pupils per indication description across all pupils. The query has no WHERE
        /// clause and no parameters, so the result is the same for any date range or employee.
        /// </summary>
        public static DbDataAdapter Indication(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            // COUNT(IND.DESCRIPTION) counts the pupils joined to each description. Three pupils
            // with the same indication give SUBTOTAL 3, and pupils with no INDICATION_ID are left
            // out by the inner join.
            query.Append("IND.DESCRIPTION, COUNT(IND.DESCRIPTION) AS SUBTOTAL FROM PUPIL PUP ");
            query.Append("INNER JOIN INDICATION IND ON (IND.ID = PUP.INDICATION_ID) ");
            query.Append("GROUP BY IND.DESCRIPTION ");
            dapnt.SelectCommand.CommandText = query.ToString();
            return dapnt;
        }

        /// <summary>
        /// Counts persons per district description over the whole PERSON table, whatever arguments
        /// are passed. It also collects their cities into one comma-separated text column.
        /// </summary>
        public static DbDataAdapter District(DateTime startDate, DateTime endDate, long lngEmployeeId)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT ");
            // LIST joins the CITY of every person in the district with commas, repeats included.
            // Two people from the same city and one from another give a list with three entries
            // and SUBTOTAL 3.
            query.Append("DIS.DESCRIPTION, LIST(PER.CITY, ',') AS CITY, COUNT(DIS.DESCRIPTION) AS SUBTOTAL FROM PERSON PER ");
            query.Append("INNER JOIN DISTRICT DIS ON (DIS.ID = PER.DISTRICT_ID) ");
            query.Append("GROUP BY DIS.DESCRIPTION ");
            dapnt.SelectCommand.CommandText = query.ToString();
            return dapnt;
        }

        public static DbDataAdapter CreatPupilsReportAdapter(long employeeId, long activityId, long classLevelId, long roomId, int dayOfWeek, long classID)
        {
            // Lists the pupils enrolled in a single class chosen by classID. The other filter
            // arguments do not enter the query, and the classID value is meant to be an ID as
            // returned by GetPupilClasses.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            // A missing birth date comes back as an empty string instead of null, so the report
            // field is blank rather than empty of value.
            query.Append("SELECT PER.CODE, PER.ID AS PERSON_ID, PER.NAME, COALESCE(PER.BIRTH_DATE, '') AS BIRTH_DATE, PC.DAY_OF_WEEK ");
            query.Append("FROM REL_PUPIL_CLASS RPC ");
            query.Append("INNER JOIN PUPIL_CLASS PC ON (RPC.PUPIL_CLASS_ID = PC.ID) ");
            query.Append("INNER JOIN PUPIL PUP ON (RPC.PUPIL_ID = PUP.ID) ");
            query.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID) ");
            query.Append("WHERE ");
            query.Append("PC.ID = @classId ");
            query.Append("ORDER BY PC.ID ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param7 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@classId", classID);
            dapnt.SelectCommand.Parameters.Add(param7);
            return dapnt;
        }

        //Método utilizado na impressão de chamada.
        public static DbDataAdapter GetPupilClasses(long employeeId, long activityId, long classLevelId, long roomId, int dayOfWeek)
        {
            // Lists individual classes that have at least one pupil, with teacher, level,
            // activity, room, timetable and remaining places. Each id argument of 0 means no
            // filter on that field.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT PC.ID AS ID, PE.NAME AS TEACHER_NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ");
            // VACANCIES here is the number of places left, not the total. A class with 20 places
            // and 12 pupils shows 20 - 12 = 8.
            query.Append("CL.DESCRIPTION AS CLASS_LEVEL_NAME, AC.NAME AS ACTIVITY_NAME, RM.DESCRIPTION AS ROOM_NAME, PC.DAY_OF_WEEK AS DAY_OF_WEEK, PC.CODE AS CODE, (PC.VACANCIES - PC.OCCUPANCY) AS VACANCIES ");
            query.Append("FROM PUPIL_CLASS PC ");
            query.Append("INNER JOIN EMPLOYEE EM ON (PC.TEACHER_ID = EM.ID) ");
            query.Append("INNER JOIN PERSON PE ON (EM.PERSON_ID = PE.ID) ");
            query.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            query.Append("INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID) ");
            query.Append("INNER JOIN ROOM RM ON (RM.ID = PC.ROOM_ID) ");
            // Each optional clause ends in "AND ", and the occupancy test always comes last to
            // close the chain, so the WHERE is never left hanging. With activityId 3, the other
            // ids 0 and dayOfWeek -1, the filter reads "PC.ACTIVITY_ID=@activityId AND
            // PC.OCCUPANCY > 0".
            query.Append("WHERE ");
            if (activityId != 0)
                query.Append("PC.ACTIVITY_ID=@activityId AND ");
            if (employeeId != 0)
                query.Append("PC.TEACHER_ID=@employeeId AND ");
            if (classLevelId != 0)
                query.Append("PC.LEVEL_ID=@classLevelId AND ");
            if (roomId != 0)
                query.Append("PC.ROOM_ID=@roomId AND ");
            // The day filter uses -1 as its sentinel instead of 0, because 0 is a real DAY_OF_WEEK
            // value, as the label mapping in PupilsMaturityPayDate shows.
            if (dayOfWeek != -1)
                query.Append("PC.DAY_OF_WEEK=@dayOfWeek AND ");
            if (dayOfWeek == -1 || activityId == 0 || employeeId == 0 || classLevelId == 0 || roomId == 0)
                query.Append("PC.OCCUPANCY > 0 ");
            else
                query.Append("PC.OCCUPANCY > 0 ");
            query.Append("ORDER BY PC.ID ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@activityId", activityId);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@employeeId", employeeId);
            DbParameter param4 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@classLevelId", classLevelId);
            DbParameter param5 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@roomId", roomId);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@dayOfWeek", dayOfWeek);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param4);
            dapnt.SelectCommand.Parameters.Add(param5);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        //Método utilizado na impressão de chamada.
        public static DbDataAdapter CreatePupilPresencesReportAdapterGroup(long employeeId, long activityId, long classLevelId, long roomId, int dayOfWeek, string strCode)
        {
            // Lists each pupil once for every class that shares the given code and has pupils,
            // whatever day those classes run on. It filters on the same PC.CODE value that
            // GetPupilClassesGroup returns as CODE, so one grouped class row can be expanded into
            // its pupils.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            // LIST(DISTINCT ...) merges the days of all the pupil's classes with this code into
            // one value. A pupil in the code's classes on days 1 and 3 gets a single row with both
            // days listed, not two rows.
            query.Append("SELECT PER.ID AS PERSON_ID, PER.CODE, PER.NAME, COALESCE(PER.BIRTH_DATE, '') AS BIRTH_DATE, LIST(DISTINCT PC.DAY_OF_WEEK) AS DAY_OF_WEEK ");
            query.Append("FROM REL_PUPIL_CLASS RPC ");
            query.Append("INNER JOIN PUPIL_CLASS PC ON (RPC.PUPIL_CLASS_ID = PC.ID) ");
            query.Append("INNER JOIN PUPIL PUP ON (RPC.PUPIL_ID = PUP.ID) ");
            query.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID) ");
            query.Append("WHERE ");
            query.Append("PC.CODE = @strCode AND PC.OCCUPANCY > 0 ");
            // Grouping by the person's fields, and not by class, is what turns several enrolments
            // under one code into one row per pupil.
            query.Append("GROUP BY PER.ID, PER.CODE, PER.NAME, PER.BIRTH_DATE ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@strCode", strCode);
            dapnt.SelectCommand.Parameters.Add(param1);
            return dapnt;
        }

        //Método utilizado na impressão de chamada.
        public static DbDataAdapter GetPupilClassesGroup(long employeeId, long activityId, long classLevelId, long roomId, int dayOfWeek)
        {
            // Does the same filtering as GetPupilClasses, but merges classes that share teacher,
            // timetable, level, activity, room and code into one row. This gives one line per
            // class group for printing.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            // MAX(PC.ID) picks one representative id for the group, and the two LIST calls gather
            // each member class's day and remaining places. Two classes with code A on days 1 and
            // 3, with 5 and 2 places left, give DAY_OF_WEEK "1,3" and two VACANCIES values.
            query.Append("SELECT MAX(PC.ID) AS ID, PE.NAME AS TEACHER_NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ");
            query.Append("CL.DESCRIPTION AS CLASS_LEVEL_NAME, AC.NAME AS ACTIVITY_NAME, RM.DESCRIPTION AS ROOM_NAME, LIST(PC.DAY_OF_WEEK, ',') AS DAY_OF_WEEK, PC.CODE AS CODE, LIST(PC.VACANCIES - PC.OCCUPANCY) AS VACANCIES ");
            query.Append("FROM PUPIL_CLASS PC ");
            query.Append("INNER JOIN EMPLOYEE EM ON (PC.TEACHER_ID = EM.ID) ");
            query.Append("INNER JOIN PERSON PE ON (EM.PERSON_ID = PE.ID) ");
            query.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            query.Append("INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID) ");
            query.Append("INNER JOIN ROOM RM ON (RM.ID = PC.ROOM_ID) ");
            query.Append("WHERE ");
            if (activityId != 0)
                query.Append("PC.ACTIVITY_ID=@activityId AND ");
            if (employeeId != 0)
                query.Append("PC.TEACHER_ID=@employeeId AND ");
            if (classLevelId != 0)
                query.Append("PC.LEVEL_ID=@classLevelId AND ");
            if (roomId != 0)
                query.Append("PC.ROOM_ID=@roomId AND ");
            if (dayOfWeek != -1)
                query.Append("PC.DAY_OF_WEEK=@dayOfWeek AND ");
            if (dayOfWeek == -1 || activityId == 0 || employeeId == 0 || classLevelId == 0 || roomId == 0)
                query.Append("PC.OCCUPANCY > 0 ");
            else
                query.Append("PC.OCCUPANCY > 0 ");
            // The GROUP BY leaves out PC.ID, the day and the places, so classes that differ only
            // in those fields fall into one row. Adding any of them here would split the groups
            // again.
            query.Append("GROUP BY PE.NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, CL.DESCRIPTION, AC.NAME, RM.DESCRIPTION, PC.CODE ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@activityId", activityId);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@employeeId", employeeId);
            DbParameter param4 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@classLevelId", classLevelId);
            DbParameter param5 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@roomId", roomId);
            DbParameter param3 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@dayOfWeek", dayOfWeek);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            dapnt.SelectCommand.Parameters.Add(param4);
            dapnt.SelectCommand.Parameters.Add(param5);
            dapnt.SelectCommand.Parameters.Add(param3);
            return dapnt;
        }

        /// <summary>
        /// Metodo para gerar relatorio anual dos lançamentos pagos.
        /// </summary>
        /// <param name="startDate">Data inicial</param>
        /// <param name="endDate">Data final</param>
        /// <returns>Cria DbDataAdapter.</returns>
        public static DbDataAdapter GetYearlyReportAdapter(DateTime startDate, DateTime endDate)
        {
            // Sums every paid deal per calendar year of PAY_DATE, in year order. Operation type is
            // not filtered or signed, so both types add to the total: two paid deals of 100 and 50
            // in the same year give 150.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("SELECT SUM(D.AMOUNT) AS AMOUNT, EXTRACT(YEAR FROM D.PAY_DATE) AS DATE_YEAR ");
            query.Append("FROM DEAL D ");
            query.Append("WHERE D.PAY_DATE >= @INITIAL_DATE AND D.PAY_DATE <= @FINAL_DATE AND D.PAID = 1 ");
            query.Append("GROUP BY EXTRACT(YEAR FROM D.PAY_DATE) ");
            query.Append("ORDER BY EXTRACT(YEAR FROM D.PAY_DATE) ");
            dapnt.SelectCommand.CommandText = query.ToString();
            DbParameter param1 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@INITIAL_DATE", startDate);
            DbParameter param2 = FactoryManager.Instance.DefaultFactory.CreateDbParameter("@FINAL_DATE", endDate);
            dapnt.SelectCommand.Parameters.Add(param1);
            dapnt.SelectCommand.Parameters.Add(param2);
            return dapnt;
        }

        public static DataSet PupilsMaturityPayDate(DateTime dealDate, long activityId, long levelId, long roomId, long teacherId, long pupilClassId,int status)
        {
            // Lists pupils whose scheme pay day falls before dealDate, one row per pupil and
            // scheme with the class schedule gathered into DETAILS. The SQL uses ? placeholders,
            // and the values list below is kept in the same order as the clauses are appended.
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            List<object> parameters = new List<object>();

            strSQL.Append("SELECT ");
            strSQL.Append("P.CODE, P.NAME AS NAME, RPS.PAY AS DEAL_DATE, S.DESCRIPTION,s.cost, ");
            // The nested IIF maps DAY_OF_WEEK 0 to 6 to short text labels and any other value to
            // an empty string. COALESCE covers the whole joined text, so a scheme item with no
            // class, whose PC and R columns are null, adds an empty entry instead of a null. LIST
            // then joins the entries with the newline character held in the C# literal.
            strSQL.Append("LIST(COALESCE(IIF( PC.DAY_OF_WEEK = 1, 'Seg', IIF(PC.DAY_OF_WEEK = 2, 'Ter', IIF(PC.DAY_OF_WEEK = 3, 'Qua', IIF(PC.DAY_OF_WEEK = 4, 'Qui', IIF(PC.DAY_OF_WEEK = 5, 'Sex', IIF(PC.DAY_OF_WEEK = 6, 'Sáb', IIF(PC.DAY_OF_WEEK = 0, 'Dom', ''))))))) ");
            // LPAD pads the hour and the minute on the left, so 9 becomes "09" and 5 becomes "05".
            strSQL.Append("|| ' - ' || LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || R.DESCRIPTION, ''), '\n') AS DETAILS, ");
            strSQL.Append("P.PHONE, P.MAIL ");
            strSQL.Append("FROM PERSON P ");
            strSQL.Append("INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) ");
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) ");
            strSQL.Append("INNER JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) ");
            // The inner join to scheme_item drops schemes with no items. The left joins after it
            // attach the product, the class enrolment, the class and its room for each item, and
            // each can be null.
            strSQL.Append("inner JOIN scheme_item  si  ON (S.ID = si.SCHEME_ID) ");
            strSQL.Append("left JOIN product   prod  ON (prod.ID = si.product_id) ");
            strSQL.Append("LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.scheme_item_id = si.ID) ");
            // The class status test sits in the join condition, not in the WHERE clause, so an
            // inactive class leaves the PC columns null instead of removing the pupil row. A
            // level, room, teacher or class filter below then drops such rows, because null never
            // equals the value.
            strSQL.Append("LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID and pc.status<>0) ");
            strSQL.Append("LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            // string.Format puts 11 into both {0} slots, giving "RPS.STATUS < 11 OR (RPS.STATUS >=
            // 11 AND RPS.PAY < RPS.CANCEL_DATE AND RPS.CANCEL_DATE > ?)". A scheme with status 11
            // or more only counts when its pay day comes before its cancel date and the cancel
            // date is still in the future.
            strSQL.Append(string.Format("WHERE ( ( RPS.STATUS < {0} ) OR (RPS.STATUS >= {0} AND RPS.PAY < RPS.CANCEL_DATE  AND ( RPS.CANCEL_DATE  > ?)  ) )  and  RPS.PAY < ?  ", 11));
            
            // The first ? is the cancel-date test, so DateTime.Now is added first. dealDate.Date
            // is added second, for RPS.PAY < ?, and it drops the time of day, so pay days on
            // dealDate itself are left out.
            parameters.Add(DateTime.Now);
            parameters.Add(dealDate.Date);

            // Each optional filter appends its clause and adds its value in the same block,
            // keeping the positions of placeholders and values in step. Moving a clause without
            // moving its Add would bind the wrong value.
            if (pupilClassId > 0)
            {
                strSQL.Append(" AND PC.ID = ? ");
                parameters.Add(pupilClassId);
            }

            // status uses -1 as "any", since 0 is a valid pupil status to filter on. All the id
            // filters below use values above 0 instead.
            if (status > -1)
            {
                strSQL.Append(" AND pup.status = ? ");
                parameters.Add(status);
            }
            if (activityId > 0)
            {
                // The activity is matched through the scheme item's product, not through the
                // class, so it also applies to scheme items that have no class.
                strSQL.Append(" AND prod.ACTIVITY_ID = ? ");
                parameters.Add(activityId);
            }
            if (levelId > 0)
            {
                strSQL.Append(" AND PC.LEVEL_ID = ? ");
                parameters.Add(levelId);
            }
            if (roomId > 0)
            {
                strSQL.Append(" AND PC.ROOM_ID = ? ");
                parameters.Add(roomId);
            }
            if (teacherId > 0)
            {
                strSQL.Append(" AND PC.TEACHER_ID = ? ");
                parameters.Add(teacherId);
            }
            // The GROUP BY fields, including S.ID, make one row per pupil, scheme and pay day. All
            // the scheme items and classes of that row are folded into the DETAILS list.
            strSQL.Append("GROUP BY P.CODE, P.NAME, RPS.PAY, S.DESCRIPTION, S.ID, P.PHONE, P.MAIL,s.cost ");
            strSQL.Append("ORDER BY RPS.PAY ");
            
            DataSet dataPupils = DataObjectRow.DataSource(strSQL.ToString(), parameters.ToArray());

            return dataPupils;
        }

        public static DbDataAdapter GetPersons(long pupilClassId, long activityId, long roomId, long teacherId, long levelId, bool pay, string initialDate, int pupilStatus)
        {
            // Returns each pupil's code, name, mail and phone once, filtered by pupil status, an
            // optional pay-day condition and optional class fields. Parameters are added beside
            // each clause as it is appended, and CommandText is set at the end.
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter dapnt = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            dapnt.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            dapnt.SelectCommand.Connection = (DbConnection)conn;
            System.Text.StringBuilder query = new System.Text.StringBuilder();

            // iPaid is written into the SQL text by string.Format, not passed as a parameter. It
            // holds the same status boundary that PupilsMaturityPayDate writes into its query.
            int iPaid = 11;

            // Every join after PUPIL is a left join, so a pupil with several schemes or classes
            // appears once per combination until the GROUP BY at the end folds them into one row.
            query.Append("SELECT P.CODE, P.NAME AS NAME, P.MAIL, P.PHONE FROM PERSON P INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) LEFT JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID = PUP.ID) LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            // A negative pupilStatus turns the test into "greater than". -1 therefore matches
            // every status of 0 and above, while 0 or more matches that status only.
            if (pupilStatus < 0)
            {
                query.Append(" WHERE PUP.STATUS > @PUPIL_STATUS ");
            }
            else
            {
                query.Append(" WHERE PUP.STATUS=@PUPIL_STATUS ");
            }
            dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@PUPIL_STATUS", pupilStatus));
            // The second placeholder receives iPaid with extra SQL attached, so the fragment reads
            // "RPS.STATUS >= 11 and RPS.PAY < @INITIAL_DATE AND RPS.PAY < RPS.CANCEL_DATE". The
            // date limit thus applies only to schemes with status 11 or more. Convert.ToDateTime
            // parses initialDate with the current culture and throws a FormatException if the text
            // is not a date, but only when pay is true.
            if (pay)
            {
                query.Append(string.Format(" AND ( ( RPS.STATUS < {0} ) OR (RPS.STATUS >= {1} AND RPS.PAY < RPS.CANCEL_DATE ) ) ",
                                           iPaid,
                                           iPaid + " and  RPS.PAY < @INITIAL_DATE "));
                dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@INITIAL_DATE", Convert.ToDateTime(initialDate).Date));
            }
            // The class filters test PC columns in the WHERE clause. Once any of them is set,
            // pupils with no class enrolment, whose PC columns are null, drop out. An id of 0
            // leaves that filter off.
            if (pupilClassId > 0)
            {
                query.Append(" AND PC.ID =@PUPIL_CLASS_ID ");
                dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@PUPIL_CLASS_ID", pupilClassId));
            }
            if (activityId != 0)
            {
                query.Append(" AND PC.ACTIVITY_ID=@ACTIVITY_ID ");
                dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@ACTIVITY_ID", activityId));
            }
            if (teacherId != 0)
            {
                query.Append(" AND PC.TEACHER_ID=@TEACHER_ID ");
                dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@TEACHER_ID", teacherId));
            }
            if (roomId != 0)
            {
                query.Append(" AND PC.ROOM_ID=@ROOM_ID ");
                dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@ROOM_ID", roomId));
            }
            if (levelId != 0)
            {
                query.Append(" AND PC.LEVEL_ID=@LEVEL_ID ");
                dapnt.SelectCommand.Parameters.Add(FactoryManager.Instance.DefaultFactory.CreateDbParameter("@LEVEL_ID", levelId));
            }

            // Grouping by the four selected person fields removes the repeats made by the scheme
            // and class joins, so each pupil appears once, ordered by name.
            query.Append(" GROUP BY P.CODE, P.NAME, P.MAIL, P.PHONE ");
            query.Append(" ORDER BY P.NAME ");
            // The text is assigned only after every clause is in place. This works because the
            // adapter runs nothing until Fill, so the order of setting parameters and text does
            // not matter here.
            dapnt.SelectCommand.CommandText = query.ToString();
            return dapnt;
        }
    }
}
