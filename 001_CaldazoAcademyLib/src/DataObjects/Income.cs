/*
 * Maps rows of the INCOME table to objects through the DataObject base, with column-backed
 * properties, ID as the read-only primary key, and static wrappers for data-source binding.
 * GetFromDeal loads the income of one deal, optionally inside a caller's transaction. IncomeReport
 * builds a two-level query over operation type 1 deals, joining the income's product rows from
 * REL_INCOME_PRODUCT, and appends each filter's SQL and its positional ? parameter in the same
 * order. Like the expense report, it calls PaymentMethod.SelectWhere to exclude money-account
 * methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Sealed, so CreateNew returning a plain Income covers every instance.
    /// </summary>
    [DataObject]
    public sealed class Income : DataObject
    {
        #region Construtores
        public Income()
            : base("INCOME")
        {
        }

        public Income(long lngId)
            : base("INCOME")
        {
            SelectInternal("SELECT * FROM INCOME WHERE ID = ?", lngId);
        }

        #endregion Construtores

        #region Propriedades
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        public short NeedTicketSale
        {
            // Read through DataConvert with 0 passed as the fallback, unlike Id which uses
            // Convert.ToInt64 directly.
            get { return DataConvert.ToInt16(this["need_ticket_sale"], 0); }
            set { this["need_ticket_sale"] = value; }
        }

        [DataObjectField(false)]
        public long DealId
        {
            // 0 is passed as the fallback for DEAL_ID; RECEIPT_ID below is read the same way.
            get { return DataConvert.ToInt64(this["DEAL_ID"], 0); }
            set { this["DEAL_ID"] = value; }
        }

        [DataObjectField(false)]
        public long ReceiptId
        {
            get { return DataConvert.ToInt64(this["RECEIPT_ID"], 0); }
            set { this["RECEIPT_ID"] = value; }
        }

        #endregion Propriedades

        #region Métodos

        public override DataObject CreateNew()
        {
            return new Income();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] arrBase = { "DEAL_ID" };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            // This grid query reads INCOME, and the filter uses
            // DEAL_ID.
            strSQL.Append(" INCOME ");
            // SuperLike turns strFind into an OR-joined match and returns it as SQL text, so
            // DataSource gets no parameters.
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrBase, strFind, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(strSQL.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Income> SelectAll()
        {
            // Every column is loaded for each Income in the list.
            return
                new Income().SelectInternal(new List<Income>(), "SELECT * FROM INCOME") as List<Income>;
        }

        /// <summary>
        /// Consulta estática para utilizar em list and detail layout
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Income Insert(Income e)
        {
            return (Income) e.Insert();
        }

        /// <summary>
        /// Consulta estática para utilizar em list and detail layout
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Income Update(Income e)
        {
            return (Income) e.Update();
        }

        /// <summary>
        /// Deleta a receita
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Income e)
        {
            e.Delete();
        }

        /// <summary>
        /// The argument is matched against INCOME.ID, and the row comes back as a DataObjectRow
        /// without building an Income.
        /// </summary>
        public static DataObjectRow Select(long lngFixedExpenseId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" *");
            strSQL.Append(" FROM");
            strSQL.Append(" INCOME");
            strSQL.Append(" WHERE id = ?");

            DataObjectRow dorReturn = DataObjectRow.SelectSingle(strSQL.ToString(), lngFixedExpenseId);

            return dorReturn;
        }

        public static Income GetFromDeal(long dealId, IDbTransaction transaction = null)
        {
            // Transaction is set before SelectInternal so that, when the caller supplies one, the
            // lookup uses it.
            var obj = new Income {Transaction = transaction};

            var sql = new StringBuilder();
            sql.Append("SELECT * FROM INCOME INC WHERE INC.DEAL_ID=?");
            
            obj.SelectInternal(sql.ToString(), dealId);
            // The object is returned even when no INCOME row has that DEAL_ID, so callers need to
            // inspect it, e.g. its Id, to detect a miss.
            return obj;
        }

        /// <summary>
        /// Parameters are appended in SQL order: product class when set, paid status when no list
        /// is given, product, payment methods, the two pay-date bounds, then initialCreateDate.
        /// </summary>
        public static DataSet IncomeReport(DateTime startDate, DateTime endDate, long product, long productClassId, long paymentMethodId, List<int> payStatus = null, bool deadlineCardDate = false, DateTime initialCreateDate = default(DateTime))
        {
            var sql = new StringBuilder();
            var parameters = new List<object>();

            sql.Append("SELECT paid,code,person_id,create_date,person_name,payment_method_name,payment_method_id,pay_date,DESCRIPTION,sum(product_count) as product_count,sum(amount) as amount FROM (");
            // AMOUNT prefers the sum of the product rows and falls back to the deal amount, e.g. a
            // deal with no REL_INCOME_PRODUCT rows reports SUM(D.AMOUNT) and a product_count of 0.
            sql.Append("SELECT d.paid,per.code ,d.create_date,d.person_id,per.name as person_name,PM.NAME as payment_method_name,pm.id as payment_method_id,CAST(COALESCE(COALESCE(SUM(RIP.AMOUNT), SUM(D.AMOUNT)), '0') AS DECIMAL(10,2)) AS AMOUNT,count(RIP.id) as  product_count ");

            // With deadlineCardDate the reported PAY_DATE is the deal's pay_date plus the payment
            // method's DEADLINE, and the date filter below uses the same shifted value.
            if (deadlineCardDate)
            {
                sql.Append(" ,(d.pay_date+PM.DEADLINE) AS PAY_DATE");
            }
            else
            {
                sql.Append(" ,(d.pay_date) AS PAY_DATE");
            }

            sql.Append(",COALESCE(PRO.DESCRIPTION, 'Produto ou serviço não definido') AS DESCRIPTION ");
            sql.Append("FROM DEAL D ");

            // Without a product class every join is LEFT, so deals lacking income or product rows
            // still appear; with a class all joins become INNER and only deals with a product in
            // that class remain.
            if (productClassId <= 0)
            {
                sql.Append("LEFT JOIN PAYMENT_METHOD PM ON (D.PAYMENT_METHOD_ID = PM.ID) ");
                sql.Append("LEFT JOIN INCOME INC ON (INC.DEAL_ID = D.ID) ");
                sql.Append("LEFT JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID) ");
                sql.Append("LEFT JOIN PRODUCT PRO ON (RIP.PRODUCT_ID = PRO.ID) ");
            }
            else
            {
                sql.Append("INNER JOIN PAYMENT_METHOD PM ON (D.PAYMENT_METHOD_ID = PM.ID) ");
                sql.Append("INNER JOIN INCOME INC ON (INC.DEAL_ID = D.ID) ");
                sql.Append("INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID) ");
                sql.Append("INNER JOIN PRODUCT PRO ON (RIP.PRODUCT_ID = PRO.ID) ");
                sql.Append("INNER JOIN rel_PRODUCT_class rpc ON (rpc.PRODUCT_ID = PRO.ID and rpc.product_class_ID = ? ) ");
                // This placeholder comes before every WHERE placeholder, so its value must be the
                // first parameter.
                parameters.Add(productClassId);
            }

            sql.Append("LEFT JOIN person per  ON (D.person_id = per.ID) ");
            sql.Append("WHERE  D.OPERATION_TYPE = 1 ");

            // The default status filter is Constants.PayStatus.Paid only; a supplied list is
            // inlined as d.paid=x or d.paid=y, and an empty list makes Aggregate throw
            // InvalidOperationException.
            if (payStatus == null)
            {
                sql.Append("AND  D.PAID = ? ");
                parameters.Add(Constants.PayStatus.Paid);
            }
            else
            {
                sql.Append(String.Format("AND ({0})   ", payStatus.Select(item => "d.paid=" + item.ToString(System.Globalization.CultureInfo.InvariantCulture)).Aggregate((a, b) => a + " or " + b)));
            }

            if (product > 0)
            {
                sql.Append("AND PRO.ID = ? ");
                parameters.Add(product);
            }

            // A positive id filters on one method, -2 excludes each money-account method with its
            // own clause and parameter, and other values add nothing.
            if (paymentMethodId > 0)
            {
                sql.Append("AND pm.ID = ? ");
                parameters.Add(paymentMethodId);
            }
            else if (paymentMethodId == -2)
            {
                PaymentMethod.SelectWhere(Constants.PaymentType.MoneyAccount).ForEach(item =>
                {
                    sql.Append("AND pm.ID <> ? ");
                    parameters.Add(item.Id);
                });

            }

            if (deadlineCardDate)
            {
                // When the left-joined payment method is missing, DEADLINE is null, the shifted
                // date is null, and the deal fails both comparisons.
                sql.Append(" and (PAY_DATE + PM.DEADLINE )  >= ? and (PAY_DATE + PM.DEADLINE )  <= ?");
            }
            else
            {
                sql.Append(" and (PAY_DATE  )  >= ? and (PAY_DATE  )  <= ?");
            }

            // The creation-date lower bound is always applied; with the default argument its value
            // is default(DateTime), the minimum DateTime value.
            sql.Append(" and CREATE_DATE >= ?");

            parameters.Add(startDate);
            parameters.Add(endDate);

            parameters.Add(initialCreateDate);

            // PM.DEADLINE is grouped so the shifted PAY_DATE expression is valid in the inner
            // SELECT.
            sql.Append(" group by d.paid,per.code,d.person_id,per.name,pm.name,PM.DEADLINE,pm.id,description,D.PAY_DATE,d.create_date )");
            sql.Append("GROUP BY paid,code,pay_date,create_date, DESCRIPTION,payment_method_id,payment_method_name,person_id,person_name ");
            // Output is ordered by the reported pay_date first, whichever date mode was chosen.
            sql.Append("ORDER BY  pay_date,DESCRIPTION,code,person_name,person_id,payment_method_id,payment_method_name,create_date  ");

            var objReturn = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());

            return objReturn;
        }

        #endregion Métodos
    }
}
