/*
 * Maps one row of the DEAL table onto typed properties over the base DataObject's column indexer,
 * and gathers the static queries that list, count, total and update deals for grids, cashier
 * reports and financial summaries. Each query is assembled in a StringBuilder or string with
 * positional ? placeholders, so every parameter must be added to its list in the same order its
 * placeholder appears in the finished text. Grid methods pair a paged SELECT with a COUNT built
 * from the same joins and filters, and the counts are turned into page totals by
 * DataObjectUtils.CalculatePagesCount. GetPagesCount keeps its results in a static dictionary
 * guarded by SyncObject, which the Insert, Update and Delete overrides clear after each write.
 * Aggregate methods turn the DBNull that SUM returns over no rows into zero.
 */
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The System.ComponentModel DataObject attribute lets design-time data source tools offer this
    /// class, together with its DataObjectField properties and DataObjectMethod statics.
    /// </summary>
    [DataObject]
    public class Deal : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Runs two statements in order. The first moves every deal whose status is
        /// intPreviousStatus, whose DEAL_DATE or PAY_DATE is earlier than dateTime, and whose
        /// payment method has REPEATING equal to the repeating flag to intNewStatus. The second
        /// then scans the whole table, not only the rows just changed, and raises any PAY_DATE that
        /// is earlier than CREATE_DATE.
        /// </summary>
        internal static void ChangePayStatus(DateTime dateTime, int intPreviousStatus, int intNewStatus, bool repeating)
        {
            // PAY_DATE becomes the earlier of DEAL_DATE and PAY_DATE: a deal dated day 10 with pay
            // date day 15 gets pay date day 10. When PAY_DATE is null the comparison is not true,
            // so IIF keeps the null. COALESCE makes a null REPEATING count as 0, so
            // repeating=false matches methods that have no REPEATING value. The five arguments
            // follow the placeholders: new status, dateTime for DEAL_DATE, dateTime for PAY_DATE,
            // previous status, repeating.
            DataObjectRow.ExecuteNonQuery(@"UPDATE DEAL  d SET 
                            d.PAID= ?,
                            d.PAY_DATE=iif(d.DEAL_DATE<d.pay_date,d.deal_date,d.pay_date)   
                        WHERE d.id in (SELECT D2.ID FROM DEAL D2 inner 
                        join PAYMENT_METHOD PM ON D2.PAYMENT_METHOD_ID = PM.ID
                    WHERE (D2.DEAL_DATE<? or D2.pay_date < ?)
                    AND D2.PAID=? AND COALESCE(PM.REPEATING,0) = ?) ",
                                            intNewStatus, dateTime, dateTime, intPreviousStatus, repeating);

            // Because this runs after the first update, a pay date that was just pulled back to a
            // DEAL_DATE earlier than CREATE_DATE ends up on CREATE_DATE. Example: create date day
            // 5, deal date day 1 and pay date day 8 become pay date day 1 and then day 5.
            DataObjectRow.ExecuteNonQuery("update  deal d  set  d.pay_date = d.create_date   " +
                     " where ( d.pay_date < d.create_date)");

        }
        #region Construtor

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public Deal() : base("Deal") { }

        /// <summary>
        /// new Deal() with no arguments binds to the parameterless constructor, because C# prefers
        /// an overload that needs no default arguments; this one runs only when a transaction, or
        /// an explicit null, is passed.
        /// </summary>
        public Deal(System.Data.IDbTransaction transaction = null)
            : base("Deal", transaction)
        {
        }

        /// <summary>
        /// Overload do construtor, dado o Id seleciona e popula o objeto.
        /// </summary>
        public Deal(Int64 lngId, System.Data.IDbTransaction transaction = null)
            : this(transaction)
        {
            // Chains through the transaction constructor first, so the lookup by id runs inside
            // the given transaction when one is supplied and fills this instance's row.
            string strSqlSelect = "SELECT * FROM Deal WHERE id=?";
            SelectInternal(strSqlSelect, lngId);
        }
        #endregion

        #region Propriedades

		/// <summary>
		/// DataObjectField(true) flags this property as the key for data-binding tools. Unlike the
		/// nullable id properties, the getter has no DBNull check, and Convert.ToInt64 throws
		/// InvalidCastException on DBNull.
		/// </summary>
		[DataObjectField(true)]
		public Int64 Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		/// <summary>
		/// Returns null both for DBNull from the database and for a column value that is a plain C#
		/// null.
		/// </summary>
		[DataObjectField(false)]
		public Int64? PersonId
		{
			get
			{
				if (this["PERSON_ID"] == DBNull.Value || this["PERSON_ID"] == null)
					return null;

				return Convert.ToInt64(this["PERSON_ID"]);
			}
			set { this["PERSON_ID"] = value; }
		}

		/// <summary>
		/// Links the deal to a REL_PUPIL_SCHEME row; SelectByActivityAndMonth and
		/// SelectDealFromActiveCashierMeldeVel join on this column.
		/// </summary>
		[DataObjectField(false)]
		public Int64? RelPupilSchemeId
		{
			get
			{
				if (this["REL_PUPIL_SCHEME_ID"] == DBNull.Value || this["REL_PUPIL_SCHEME_ID"] == null)
					return null;

				return Convert.ToInt64(this["REL_PUPIL_SCHEME_ID"]);
			}
			set { this["REL_PUPIL_SCHEME_ID"] = value; }
		}

		/// <summary>
		/// Returns 0 rather than null when the column is empty, so callers cannot tell a missing
		/// payment method apart from id 0.
		/// </summary>
		[DataObjectField(false)]
		public Int64 PaymentMethodId
		{
			get
			{
				if (this["PAYMENT_METHOD_ID"] == DBNull.Value || this["PAYMENT_METHOD_ID"] == null)
					return 0;

				return Convert.ToInt64(this["PAYMENT_METHOD_ID"]);
			}
			set { this["PAYMENT_METHOD_ID"] = value; }
		}

		/// <summary>
		/// Returns 0 when empty. GetParcelsCount reads 0 on a prorated deal as meaning the deal is
		/// itself the first parcel of its group.
		/// </summary>
		[DataObjectField(false)]
		public Int64 FirstParcelId
		{
			get
			{
				if (this["FIRST_PARCEL_ID"] == DBNull.Value || this["FIRST_PARCEL_ID"] == null)
					return 0;

				return Convert.ToInt64(this["FIRST_PARCEL_ID"]);
			}
			set { this["FIRST_PARCEL_ID"] = value; }
		}


		/// <summary>
		/// Nullable link to an ACTIVE_CASHIER row, read with the same DBNull-or-null check as
		/// PersonId.
		/// </summary>
		[DataObjectField(false)]
		public Int64? ActiveCashierDealId
		{
			get
			{
				if (this["ACTIVE_CASHIER_DEAL_ID"] == DBNull.Value || this["ACTIVE_CASHIER_DEAL_ID"] == null)
					return null;

				return Convert.ToInt64(this["ACTIVE_CASHIER_DEAL_ID"]);
			}
			set { this["ACTIVE_CASHIER_DEAL_ID"] = value; }
		}
		/// <summary>
		/// The cashier reports and TotalBalanceByActiveCashier join ACTIVE_CASHIER on this column,
		/// so a deal appears in a cashier's totals only when this is set.
		/// </summary>
		[DataObjectField(false)]
        public Int64? ActiveCashierPaidId
        {
            get
            {
                if (this["ACTIVE_CASHIER_PAID_ID"] == DBNull.Value || this["ACTIVE_CASHIER_PAID_ID"] == null)
                    return null;

                return Convert.ToInt64(this["ACTIVE_CASHIER_PAID_ID"]);
            }
            set { this["ACTIVE_CASHIER_PAID_ID"] = value; }
        }

		/// <summary>
		/// Stored as 1 or 0. The getter has no DBNull check, and Convert.ToBoolean throws
		/// InvalidCastException on DBNull; a nonzero number reads as true.
		/// </summary>
		[DataObjectField(false)]
		public Boolean Prorated
		{
			get { return Convert.ToBoolean(this["PRORATED"]); }
			set { this["PRORATED"] = value ? 1 : 0; }
		}

		/// <summary>
		/// DBNull reads as an empty string. This is the column that GetPagesCount and most grid
		/// searches match through SQLFormat.SuperLike.
		/// </summary>
		[DataObjectField(false)]
		public String Description
		{
			get { return this["DESCRIPTION"] != DBNull.Value ? this["DESCRIPTION"].ToString() : ""; }
			set { this["DESCRIPTION"] = value; }
		}

		/// <summary>
		/// DBNull reads as 0. The queries treat 1 and 2 as the two sides of a balance, subtracting
		/// type 2 amounts from type 1 amounts, and some of them exclude type 3.
		/// </summary>
		[DataObjectField(false)]
		public Int32 OperationType
		{
			get { return this["OPERATION_TYPE"] != DBNull.Value ? Convert.ToInt32(this["OPERATION_TYPE"]) : 0; }
			set { this["OPERATION_TYPE"] = value; }
		}

		/// <summary>
		/// Convert.ToInt16 turns true into 1 and false into 0, so the column always receives a
		/// small integer. DBNull reads as false.
		/// </summary>
		[DataObjectField(false)]
		public Boolean UseAccord
		{
			get { return this["USE_ACCORD"] != DBNull.Value ? Convert.ToBoolean(this["USE_ACCORD"]) : false; }
			set { this["USE_ACCORD"] = Convert.ToInt16(value); }
		}

		/// <summary>
		/// Same 0/1 storage and DBNull-as-false reading as UseAccord.
		/// </summary>
		[DataObjectField(false)]
		public Boolean IsPropPayment
		{
			get { return this["IS_PROP_PAYMENT"] != DBNull.Value ? Convert.ToBoolean(this["IS_PROP_PAYMENT"]) : false; }
			set { this["IS_PROP_PAYMENT"] = Convert.ToInt16(value); }
		}

		/// <summary>
		/// DBNull reads as 0. The balance and total methods sum this column.
		/// </summary>
		[DataObjectField(false)]
		public Decimal Amount
		{
			get { return this["AMOUNT"] != DBNull.Value ? Convert.ToDecimal(this["AMOUNT"]) : 0; }
			set { this["AMOUNT"] = value; }
		}

		/// <summary>
		/// DBNull reads as DateTime.MinValue, so callers must treat MinValue as meaning no date.
		/// </summary>
		[DataObjectField(false)]
		public DateTime DealDate
		{
			get { return this["DEAL_DATE"] != DBNull.Value ? Convert.ToDateTime(this["DEAL_DATE"]) : DateTime.MinValue; }
			set { this["DEAL_DATE"] = value; }
		}

		/// <summary>
		/// DBNull reads as DateTime.MinValue.
		/// </summary>
		[DataObjectField(false)]
		public DateTime CancelDate
		{
			get { return this["CANCEL_DATE"] != DBNull.Value ? Convert.ToDateTime(this["CANCEL_DATE"]) : DateTime.MinValue; }
			set { this["CANCEL_DATE"] = value; }
		}

		/// <summary>
		/// DBNull reads as DateTime.MinValue. ChangePayStatus and the second statement in it
		/// rewrite this column directly in SQL, without going through this setter.
		/// </summary>
		[DataObjectField(false)]
		public DateTime PayDate
		{
			get { return this["PAY_DATE"] != DBNull.Value ? Convert.ToDateTime(this["PAY_DATE"]) : DateTime.MinValue; }
			set { this["PAY_DATE"] = value; }
		}

		/// <summary>
		/// Unlike the other numeric properties, DBNull reads as 1 instead of 0. The queries compare
		/// this column with the Constants.PayStatus values and with literal 1 and 2.
		/// </summary>
		[DataObjectField(false)]
		public Int32 Paid
		{
			get { return this["PAID"] != DBNull.Value ? Convert.ToInt32(this["PAID"]) : 1; }
			set { this["PAID"] = value; }
		}

		/// <summary>
		/// DBNull reads as string.Empty. This property has no DataObjectField attribute, so
		/// data-binding tools get no field metadata for it.
		/// </summary>
		public String Comments
		{
			get { return this["COMMENTS"] != DBNull.Value ? this["COMMENTS"].ToString() : string.Empty; }
			set { this["COMMENTS"] = value; }
		}

		/// <summary>
		/// Maps the IS_EMPLOYEE_WITHDRAWAL column, stored as 0 or 1 through Convert.ToInt16. DBNull
		/// reads as false.
		/// </summary>
		[DataObjectField(false)]
		public Boolean IsEmployeeDrawal
		{
			get { return this["IS_EMPLOYEE_WITHDRAWAL"] != DBNull.Value ? Convert.ToBoolean(this["IS_EMPLOYEE_WITHDRAWAL"]) : false; }
			set { this["IS_EMPLOYEE_WITHDRAWAL"] = Convert.ToInt16(value); }
		}

		/// <summary>
		/// DBNull reads as 0.
		/// </summary>
		[DataObjectField(false)]
		public Decimal Discount
		{
			get { return this["DISCOUNT"] != DBNull.Value ? Convert.ToDecimal(this["DISCOUNT"]) : 0; }
			set { this["DISCOUNT"] = value; }
		}

        #endregion

        #region Métodos

        /// <summary>
        /// Cria um objeto <c>DataObjectRow</c> dentro do propriedade Row
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            // Uses the parameterless constructor, so the new instance is not bound to any
            // transaction the current one holds.
            return new Deal();
        }

        /// <summary>
        /// Each access builds a new array. The column name is given in lower case while the
        /// properties index "ID".
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }
        /// <summary>
        /// Names id as the single key column that the base class uses for its update and delete
        /// operations.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// Deals whose text columns match strFind, limited to DEAL_DATE before midnight at the
        /// start of tomorrow, so every deal dated up to the end of today is included; newest id
        /// first. DataObjectMethod exposes it as the Select method to data-source controls.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSql = new StringBuilder();
            // Columns passed to SQLFormat.SuperLike, which builds the search condition joined with
            // the AND and OR logic given in the call.
            string[] ocurrence = new string[]{"DESCRIPTION",
                                                        "OPERATION_TYPE",
                                                        "AMOUNT",
                                                        "PAY_DATE",
                                                        "DEAL_DATE",
                                                        "PERSON_ID"};

            strSql.Append(" SELECT d.ID, d.DESCRIPTION, d.AMOUNT, d.PAY_DATE, d.DEAL_DATE, d.OPERATION_TYPE, d.PAYMENT_METHOD_ID ");
            strSql.Append(" FROM ");
            strSql.Append(" DEAL d ");
            strSql.Append(" WHERE ").Append(SQLFormat.SuperLike(ocurrence, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR)).Append(" AND ");
            strSql.Append(" d.DEAL_DATE < ? ORDER BY ID DESC");

            // The only bound parameter is DateTime.Today plus one day. If today is day D, deals at
            // any time on D pass and deals dated D+1 or later are left out.
            return DataObjectRow.DataSource(strSql.ToString(), DateTime.Today.AddDays(1));
        }

        /// <summary>
        /// Returns one page of deals matching strFind on DESCRIPTION or the person's name, limited
        /// to DEAL_DATE from startDate to finalDate inclusive and ordered newest deal date first.
        /// The SQLFormat.Limit and SQLFormat.OffSet fragments go between SELECT and the column
        /// list. The left joins keep deals that have no person or no payment method, and COALESCE
        /// turns a missing person name into ''.
        /// </summary>
        public static DataSet SelectToGridViewByOperationType(int offset, int length, string strFind, Boolean showIncomes, Boolean showExpenses, Boolean hideCancelled, Boolean paid, Boolean nonPaid, DateTime startDate, DateTime finalDate)
        {
            StringBuilder strSql = new StringBuilder();
            string[] ocurrence = new string[] { "DESCRIPTION", "PER.NAME" };

            strSql.Append("SELECT ");
            strSql.Append(SQLFormat.Limit(length));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("d.ID, d.DESCRIPTION, d.AMOUNT, d.PAY_DATE, d.DEAL_DATE, d.OPERATION_TYPE, d.PAYMENT_METHOD_ID, d.PAID, COALESCE(PER.NAME, '') AS NAME, PAY.NAME AS PAYMENT_METHOD_NAME ");
            strSql.Append("FROM DEAL d ");
            strSql.Append("LEFT JOIN PERSON PER ON (PER.ID = D.PERSON_ID) ");
            strSql.Append("left JOIN PAYMENT_METHOD PAY on(PAY.ID = d.PAYMENT_METHOD_ID)  ");

            strSql.Append("WHERE ").Append(SQLFormat.SuperLike(ocurrence, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR)).Append(" ");
            // Both bounds are inclusive. When finalDate is a midnight value, deals later on that
            // same day fall outside the range.
            strSql.Append("AND d.DEAL_DATE >= ? ");
            strSql.Append("AND d.DEAL_DATE <= ? ORDER BY d.DEAL_DATE DESC, d.PAY_DATE  DESC");
            return DataObjectRow.DataSource(strSql.ToString(), startDate, finalDate);
        }

        /// <summary>
        /// Lock object for every read, write and clear of GetPagesCountCache, which is static and
        /// shared by all threads.
        /// </summary>
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Maps the key built in GetPagesCount to a page count. Only GetPagesCount reads it, and
        /// GetPagesCountByStatus does not use it.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        /// <summary>
        /// Counts the pages for SelectToGridViewByStatus. It uses the same joins and filters, so
        /// that the number of pages matches the rows that paging returns; a change to one method's
        /// filters has to be repeated in the other. Sentinels: _filterType -1 means any type, 0
        /// means income, others mean expense. _filterDateType -1 means no date filter, 0 filters
        /// DEAL_DATE, others filter PAY_DATE. A payment method id above 0 selects one method and -2
        /// excludes money-account methods. A status above -1000 matches exactly, -1001 excludes
        /// canceled deals, and other values do not filter.
        /// </summary>
        public static int GetPagesCountByStatus(int rowsPerPage, string strFind, Int16 _filterStatus, Int16 _filterType, Int16 _filterDateType, Int64 _filterPaymentMethodId, DateTime startDate, DateTime finalDate)
        {
            // The instance is only needed to reach the instance method InternalExecuteScalar.
            Deal self = new Deal();
            List<object> parameters = new List<object>();
            StringBuilder strSql = new StringBuilder();
            string[] ocurrence = new string[] { "DESCRIPTION", "PER.NAME" };

            strSql.Append("SELECT ");
            strSql.Append("COUNT(d.ID) ");
            strSql.Append("FROM DEAL d ");
            strSql.Append("LEFT JOIN PERSON PER ON (PER.ID = D.PERSON_ID) ");
            strSql.Append("left JOIN PAYMENT_METHOD PAY on(PAY.ID = d.PAYMENT_METHOD_ID)  ");

            // The INNER JOIN keeps only deals that have a matching INCOME or EXPENSE row.
            // COUNT(d.ID) counts joined rows, so a deal with two matching rows is counted twice.
            if (_filterType > -1)
            {
                if (_filterType == (short)0)
                    strSql.Append("INNER JOIN INCOME INC ON (INC.DEAL_ID = d.ID)  ");
                else
                    strSql.Append("INNER JOIN EXPENSE EXP ON (EXP.DEAL_ID = d.ID)  ");
            }

            strSql.Append("WHERE ").Append(SQLFormat.SuperLike(ocurrence, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR)).Append(" ");

            // The two date parameters are added right after their placeholders are written, so the
            // parameter list keeps the same order as the text.
            if (_filterDateType > -1)
            {
                if (_filterDateType == (short)0)
                {
                    strSql.Append("AND d.DEAL_DATE >= ? ");
                    strSql.Append("AND d.DEAL_DATE <= ? ");
                }
                else
                {
                    strSql.Append("AND d.PAY_DATE >= ? ");
                    strSql.Append("AND d.PAY_DATE <= ? ");
                }
                parameters.Add(startDate);
                parameters.Add(finalDate);
            }

            // PAY is left joined, so for a deal with no payment method PAY.ID is null. The
            // comparisons here are then not true, and such deals are dropped under both the
            // positive id filter and the -2 filter.
            if (_filterPaymentMethodId > 0)
            {
                strSql.Append(" AND PAY.ID = ? ");
                parameters.Add(_filterPaymentMethodId);
            }
            else if (_filterPaymentMethodId == -2)
            {
                // PaymentMethod.SelectWhere runs its own query on each call, and one "PAY.ID <> ?"
                // is appended for each money-account method it returns. Example: methods 3 and 7
                // add two conditions, bound to 3 and 7. When the list is empty, nothing is added
                // and no method is excluded.
                PaymentMethod.SelectWhere(Caldazo.Academy.Lib.Util.Constants.PaymentType.MoneyAccount).ForEach(item =>
                {
                    strSql.Append(" AND PAY.ID <> ? ");
                    parameters.Add(item.Id);
                });
            }

            // Example: 0 adds "d.paid = 0". The default -1000 and any value below it except -1001
            // leave the status unfiltered.
            if (_filterStatus > -1000)
            {
                strSql.Append(" and d.paid = ? ");
                parameters.Add(_filterStatus);
            }
            else if (_filterStatus == -1001)
            {
                strSql.Append(" and d.paid <> ? ");
                parameters.Add(Constants.PayStatus.Canceled);
            }

            string buildSql = strSql.ToString();
            int retVal =
                Convert.ToInt32(self.InternalExecuteScalar(buildSql, parameters.ToArray()));
            // The count query returns a row count, which CalculatePagesCount turns into pages of
            // rowsPerPage; the result is cast to int.
            int rc = (int)DataObjectUtils.CalculatePagesCount(retVal, rowsPerPage);
            return rc;
        }
        /// <summary>
        /// Returns the page that GetPagesCountByStatus counts, using the same joins, sentinels and
        /// parameter order, with the Limit and OffSet fragments after SELECT. See that method for
        /// the meaning of each sentinel filter value.
        /// </summary>
        public static DataSet SelectToGridViewByStatus(int offset, int length, string strFind, Int16 _filterStatus, Int16 _filterType, Int16 _filterDateType, Int64 _filterPaymentMethodId, DateTime startDate, DateTime finalDate)
        {
            List<object> parameters = new List<object>();
            StringBuilder sql = new StringBuilder();
            string[] ocurrence = new string[] { "DESCRIPTION", "PER.NAME" };

            sql.Append("SELECT ");
            sql.Append(SQLFormat.Limit(length));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("d.ID, d.DESCRIPTION, d.AMOUNT, d.PAY_DATE, d.DEAL_DATE, d.OPERATION_TYPE, d.PAYMENT_METHOD_ID, d.PAID, COALESCE(PER.NAME, '') AS NAME, PAY.NAME AS PAYMENT_METHOD_NAME ");
            sql.Append("FROM DEAL d ");
            sql.Append("LEFT JOIN PERSON PER ON (PER.ID = D.PERSON_ID) ");
            sql.Append("left JOIN PAYMENT_METHOD PAY on(PAY.ID = d.PAYMENT_METHOD_ID)  ");

            // The INNER JOIN on INCOME or EXPENSE can repeat a deal that has more than one
            // matching row.
            if (_filterType > -1)
            {
                if (_filterType == (short)0)
                    sql.Append("INNER JOIN INCOME INC ON (INC.DEAL_ID = d.ID)  ");
                else
                    sql.Append("INNER JOIN EXPENSE EXP ON (EXP.DEAL_ID = d.ID)  ");
            }

            sql.Append("WHERE ").Append(SQLFormat.SuperLike(ocurrence, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR)).Append(" ");

            // Date parameters are added here, before any payment method or status parameter, to
            // follow the order of the placeholders.
            if (_filterDateType > -1)
            {
                if (_filterDateType == (short)0)
                {
                    sql.Append("AND d.DEAL_DATE >= ? ");
                    sql.Append("AND d.DEAL_DATE <= ? ");
                }
                else
                {
                    sql.Append("AND d.PAY_DATE >= ? ");
                    sql.Append("AND d.PAY_DATE <= ? ");
                }
                parameters.Add(startDate);
                parameters.Add(finalDate);
            }

            if (_filterPaymentMethodId > 0)
            {
                sql.Append(" AND PAY.ID = ? ");
                parameters.Add(_filterPaymentMethodId);
            }
            else if (_filterPaymentMethodId == -2)
            {
                // One inequality per money-account method; deals with no payment method are
                // dropped, because PAY.ID is null.
                PaymentMethod.SelectWhere(Caldazo.Academy.Lib.Util.Constants.PaymentType.MoneyAccount).ForEach(item =>
                {
                    sql.Append(" AND PAY.ID <> ? ");
                    parameters.Add(item.Id);
                });
            }

            if (_filterStatus > -1000)
            {
                sql.Append(" and d.paid = ? ");
                parameters.Add(_filterStatus);
            }
            else if (_filterStatus == -1001)
            {
                sql.Append(" and d.paid <> ? ");
                parameters.Add(Constants.PayStatus.Canceled);
            }

            // Sorting by DEAL_DATE and then PAY_DATE, both descending, decides which rows fall on
            // each page that the Limit and OffSet fragments select.
            sql.Append(" ORDER BY d.DEAL_DATE DESC, d.PAY_DATE  DESC ");
            return DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Page count for a DESCRIPTION search. Results are cached per (rowsPerPage, find,
        /// strProductType) until a deal is inserted, updated or deleted through
        /// this class. strProductType is only part of the cache key
        /// and does not affect the query.
        /// </summary>
        public static int GetPagesCount(Int32 rowsPerPage, String find, string strProductType)
        {
            // Example key: rowsPerPage 20, find "abc" and type "x" give "20_abc_x". The key does
            // not capture the table's data, so a cached count stays until a write clears the
            // dictionary.
            var key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            // The lock is held only for the lookup. The COUNT query runs outside it, so two
            // callers that miss at the same time both query the database, and the later store
            // overwrites the earlier one.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                {
                    return GetPagesCountCache[key];
                }
            }


            Deal self = new Deal();

            // Cria a string SQL de busca
            StringBuilder sql = new StringBuilder();

            // Only DESCRIPTION is searched here, without the person join, date or status filters
            // that the ByStatus methods apply.
            string[] ocurrence = new string[] { "DESCRIPTION" };

            sql.Append(" SELECT  ");
            sql.Append(" COUNT(D.ID)");
            sql.Append(" FROM ");
            sql.Append(" DEAL D ");
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(ocurrence, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            string strSql = sql.ToString();
            int retVal =
                Convert.ToInt32(self.InternalExecuteScalar(strSql));

            // The row count is converted to pages before caching, so the cache holds page totals
            // and not row totals.
            var rc = (int)DataObjectUtils.CalculatePagesCount(retVal, rowsPerPage);

            // The store happens under the same lock that the write overrides use to clear, so it
            // cannot interleave with a Clear.
            lock (SyncObject)
            {
                GetPagesCountCache[key] = rc;
            }

            return rc;
        }

        /// <summary>
        /// Lists one person's deals, newest first. The default status -1000 shows every status, a
        /// value above -1000 matches exactly, and -1001 hides canceled deals. The INNER JOIN on
        /// PAYMENT_METHOD drops deals without a payment method. The cashier, employee and person
        /// joins give the name of the employee whose cashier recorded the payment, and
        /// canceled_by_per gives the name of the person who canceled the deal.
        /// </summary>
        public static DataSet SelectToGridViewByPersonId(Int64 personId, Int64 status = -1000)
        {
            List<object> parameters = new List<object>();
            // pay_date is returned only when PAID is 1 or 2; for any other status the column comes
            // back null, even when PAY_DATE is set.
            string strSql = @"SELECT 
                    d.ID, d.DESCRIPTION, 
                    d.AMOUNT, d.DEAL_DATE, 
                    d.OPERATION_TYPE, d.PAYMENT_METHOD_ID, p.NAME as PAYMENT_METHOD_NAME, d.PAID, 
                    iif(d.paid=1 or d.paid=2 ,d.PAY_DATE,null) as pay_date,
                    canceled_by_per.name as canceled_by_person_name,
                    per.name as employee_name
                   FROM DEAL d 
                    inner join PAYMENT_METHOD p on(p.ID = d.PAYMENT_METHOD_ID) 
                    left join active_cashier ac ON (ac.id=d.active_cashier_paid_id)
                    left join employee e ON (e.id=ac.employee_id)
                    left join person per ON (per.id=e.person_id)
                    left join person canceled_by_per ON (canceled_by_per.id=d.canceled_by_person_id)
                   WHERE d.PERSON_ID = ?  ";

            parameters.Add(personId);

            // status is an Int64, so the bound parameter is a long even though PAID is compared as
            // an integer status.
            if (status > -1000)
            {
                strSql += " and paid = ? ";
                parameters.Add(status);
            }
            else if (status == -1001)
            {
                strSql += " and paid <> ? ";
                parameters.Add(Caldazo.Academy.Lib.Util.Constants.PayStatus.Canceled);
            }
            // string.Format with no arguments returns the literal unchanged.
            strSql += string.Format(" ORDER BY d.DEAL_DATE DESC, d.PAY_DATE  DESC");

            return DataObjectRow.DataSource(strSql, parameters.ToArray());
        }

        /// <summary>
        /// Reloads the grid-shaped row for the deal whose id is in the given row's "id" column.
        /// Type 3 deals and deals without a payment method are excluded, and in those cases, or
        /// when the id is missing, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public static DataRow SelectRow(DataRow row)
        {
            string strSql = @"SELECT 
                    d.ID, d.DESCRIPTION, 
                    d.AMOUNT, d.DEAL_DATE, 
                    d.OPERATION_TYPE, d.PAYMENT_METHOD_ID, p.NAME as PAYMENT_METHOD_NAME, d.PAID, 
                    iif(d.paid=1 or d.paid=2 ,d.PAY_DATE,null) as pay_date,
                    per.name as employee_name
                   FROM DEAL d 
                    inner join PAYMENT_METHOD p on(p.ID = d.PAYMENT_METHOD_ID) 
                    left join active_cashier ac ON (ac.id=d.active_cashier_paid_id)
                    left join employee e ON (e.id=ac.employee_id)
                    left join person per ON (per.id=e.person_id)
                   WHERE d.id = ? AND d.OPERATION_TYPE <> 3 
                   ORDER BY d.DEAL_DATE DESC, d.PAY_DATE  DESC";

            return DataObjectRow.DataSource(strSql, Convert.ToInt64(row["id"])).Tables[0].Rows[0];
        }

        #region SELECTS

        public static int GetCount()
        {
            // Counts every row in the table with no filter.
            Deal self = new Deal();
            object obj = self.InternalExecuteScalar("SELECT COUNT(ID) FROM Deal");
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Counts the parcels in this deal's group. A prorated deal with FirstParcelId 0 is itself
        /// the first parcel, so its own Id is used. The query counts the other deals that point to
        /// that id, and 1 is added for the first parcel. Example: first parcel 50 with three deals
        /// whose FIRST_PARCEL_ID is 50 gives 4. A deal that is not prorated and has FirstParcelId 0
        /// counts the deals with FIRST_PARCEL_ID 0, plus one.
        /// </summary>
        public int GetParcelsCount()
        {
            var firstId = Prorated && FirstParcelId == 0 ? Id : FirstParcelId;
            Deal self = new Deal();
            object obj = self.InternalExecuteScalar("SELECT COUNT(d.ID) FROM DEAL d WHERE d.FIRST_PARCEL_ID=?", firstId);
            return Convert.ToInt32(obj) + 1;
        }

        /// <summary>
        /// Counts rows where lstrField matches strFindExpression, using the SuperLike overload that
        /// takes one field with OR logic.
        /// </summary>
        public static int GetCount(String lstrField, String strFindExpression)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT COUNT(ID) FROM Deal WHERE ");
            sql.Append(SQLFormat.SuperLike(lstrField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            Deal self = new Deal();
            object obj = self.InternalExecuteScalar(sql.ToString());
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// There is no ORDER BY, so the database decides which rows a given offset and limit
        /// return.
        /// </summary>
        public static List<Deal> SelectLimited(int offset, int limit)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM Deal");
            // SelectInternal fills the list it is given. The as cast yields null if the base
            // returns something other than a List<Deal>.
            return new Deal().SelectInternal(new List<Deal>(), strSql.ToString()) as List<Deal>;
        }

        /// <summary>
        /// Paged search on one column through SuperLike, also without ORDER BY.
        /// </summary>
        public static List<Deal> SelectWhere(String strField, String strFindExpression, int offset, int limit)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append(" ").Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM Deal WHERE ");
            strSql.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new Deal().SelectInternal(new List<Deal>(), strSql.ToString()) as List<Deal>;
        }

        /// <summary>
        /// Seleciona tudo da tabela <c>Deal</c>
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Deal> SelectAll()
        {
            return new Deal().SelectInternal(new List<Deal>(), "SELECT * FROM DEAL") as List<Deal>;
        }

        /// <summary>
        /// Seleciona as informacoes da tabela <c>Deal</c> de um registro pelo Id
        /// </summary>
        /// <param name="lngID">
        /// Id do registro desejado
        /// </param>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Deal> SelectAll(Int64 lngID)
        {
            // Returns a list with at most one element, because id is the primary key; the list is
            // empty when the id is missing.
            return new Deal().SelectInternal(new List<Deal>(), "SELECT * FROM DEAL WHERE ID=?", lngID) as List<Deal>;
        }

        #endregion

        #region INSERTS

        /// <summary>
        /// Execute um comando INSERT do registro da tabela <c>Deal</c> a partir de um <c>Deal</c>
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Deal Insert(Deal t)
        {
            // Calls the instance Insert override, so the page-count cache is cleared as well.
            return t.Insert() as Deal;
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// Execute um comando UPDATE na tabela <c>Deal</c> para correção do registro passado por parâmetro
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Deal Update(Deal t)
        {
            // Goes through the Update override, which clears the page-count cache after saving.
            return t.Update() as Deal;
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Execute um comando DELETE na tabela <c>Deal</c> para eliminar o registro
        /// especificado
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Deal t)
        {
            // Goes through the Delete override, which clears the page-count cache after deleting.
            t.Delete();
        }

        /// <summary>
        /// The cache is cleared only after base.Insert returns; if it throws, the cached counts
        /// stay as they were. ChangePayStatus writes with raw SQL and does not clear the cache, but
        /// it changes only PAID and PAY_DATE, which the cached counts do not depend on.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Insert()
        {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// Same order as Insert: the cache is cleared only after a successful base.Update.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Update()
        {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// The cache is cleared only after base.Delete completes without an exception.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }
        #endregion

        #endregion

        #region SELECTS

        /// <summary>
        /// Returns the deal's full row as a DataObjectRow through SelectSingle instead of a
        /// populated Deal.
        /// </summary>
        public static DataObjectRow Select(Int64 lngDealId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT D.* FROM DEAL D WHERE D.ID=?");
            DataObjectRow rowRetorno = DataObjectRow.SelectSingle(sql.ToString(), lngDealId);

            return rowRetorno;
        }

        /// <summary>
        /// Retorna o Balanco de todas as compras Créditadas nesse mesmo Mês  
        /// </summary>
        /// <returns></returns>
        public static double GetAllCreditsFromMonth()
        {
            // The bounds are strings for the first day of the current month and of the next one.
            // During month M they are the 1st of M and the 1st of M+1, and AddMonths rolls
            // December into January of the next year. BETWEEN is inclusive, so a deal paid exactly
            // at midnight on the 1st of M+1 is counted too.
            StringBuilder sql =
                new StringBuilder();

            sql.Append(" SELECT SUM(d.AMOUNT) ");
            sql.Append(" FROM DEAL d WHERE d.PAY_DATE ");
            sql.Append(" BETWEEN ? AND ?  AND d.OPERATION_TYPE=1 AND d.PAID=1");

            Deal deal = new Deal();
            object objRetorno = deal.InternalExecuteScalar(sql.ToString(),
                                                       DateTime.Now.ToString("yyyy-MM-01"),
                                                       DateTime.Now.AddMonths(1).ToString("yyyy-MM-01"));

            // SUM over no rows returns DBNull, which is reported as 0.
            if (objRetorno != DBNull.Value)
            {
                return Convert.ToDouble(objRetorno);
            }
            return 0d;
        }

        /// <summary>
        /// Retorna o Balanco de todas as compras Debitadas nesse mesmo Mês
        /// </summary>
        /// <returns></returns>
        public static double GetAllDebitsFromMonth()
        {
            // Same month bounds and status as GetAllCreditsFromMonth, summing OPERATION_TYPE 2
            // instead of 1.
            StringBuilder sql =
                new StringBuilder();

            sql.Append(" SELECT SUM(d.AMOUNT) ");
            sql.Append(" FROM DEAL d WHERE d.PAY_DATE ");
            sql.Append(" BETWEEN ? AND ?  AND d.OPERATION_TYPE=2 AND d.PAID=1");

            Deal deal = new Deal();
            object objRetorno = deal.InternalExecuteScalar(sql.ToString(),
                                                       DateTime.Now.ToString("yyyy-MM-01"),
                                                       DateTime.Now.AddMonths(1).ToString("yyyy-MM-01"));

            if (objRetorno != DBNull.Value)
            {
                return Convert.ToDouble(objRetorno);
            }
            return 0d;
        }

        /// <summary>
        /// Returns today's OPERATION_TYPE 1 total minus today's OPERATION_TYPE 2 total, both for
        /// PAID 1. The range runs from today 00:00 to tomorrow 00:00 inclusive. DateTime.Now is
        /// read separately for each query, so calls made around midnight can total two different
        /// days.
        /// </summary>
        public static double GetDailyBalance()
        {
            StringBuilder sql = new StringBuilder();
            StringBuilder sql2 = new StringBuilder();

            sql.Append(" SELECT SUM(d.AMOUNT) ");
            sql.Append(" FROM DEAL d WHERE d.PAY_DATE ");
            sql.Append(" BETWEEN ? AND ?  AND d.OPERATION_TYPE=1 AND d.PAID=1");

            Deal deal = new Deal();
            object objCredits = deal.InternalExecuteScalar(sql.ToString(),
                                                       DateTime.Now.ToString("yyyy-MM-dd 00:00"),
                                                       DateTime.Now.AddDays(1).ToString("yyyy-MM-dd 00:00"));

            // An empty sum counts as 0, so a day with only debits returns a negative balance.
            double dblCredits = objCredits == DBNull.Value ? 0 : Convert.ToDouble(objCredits);

            sql2.Append(" SELECT SUM(d.AMOUNT) ");
            sql2.Append(" FROM DEAL d WHERE d.PAY_DATE ");
            sql2.Append(" BETWEEN ? AND ?  AND d.OPERATION_TYPE=2 AND d.PAID=1");

            // A separate Deal instance runs the debit query, with its own reading of DateTime.Now
            // for the bounds.
            object objDebits = new Deal().InternalExecuteScalar(sql2.ToString(),
                                                       DateTime.Now.ToString("yyyy-MM-dd 00:00"),
                                                       DateTime.Now.AddDays(1).ToString("yyyy-MM-dd 00:00"));


            double dblDebits = objDebits == DBNull.Value ? 0 : Convert.ToDouble(objDebits);
            return (dblCredits - dblDebits);

        }

        /// <summary>
        /// Lists deals whose payment method belongs to the given account. The account id is bound
        /// inside the join condition and is the only parameter. The search also covers the payment
        /// method name, which the query returns as pm.NAME.
        /// </summary>
        public static DataSet SelectToGridViewByAccount(Int64 lngAccountId, string strFind)
        {
            StringBuilder sql = new StringBuilder();

            string[] ocurrence = new string[] { "d.ID",
                                                        "DESCRIPTION",
                                                        "AMOUNT",
                                                        "DEAL_DATE",
                                                        "pm.NAME"};

            sql.Append("SELECT d.*, pm.NAME FROM DEAL d ");
            sql.Append("INNER JOIN PAYMENT_METHOD pm ON (d.PAYMENT_METHOD_ID=pm.ID) ");
            sql.Append("INNER JOIN ACCOUNT acc ON (pm.ACCOUNT_ID=acc.ID and acc.ID=?) ");
            sql.Append("WHERE ").Append(SQLFormat.SuperLike(ocurrence, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(sql.ToString(), lngAccountId);
        }

        /// <summary>
        /// Returns the first row for the id, or null when no deal has that id.
        /// </summary>
        public static DataRow GetDataRow(Int64 dealId)
        {
            string strSql = string.Format("SELECT * FROM Deal WHERE ID=?");

            DataSet dsRetorno = DataObjectRow.DataSource(strSql, dealId);
            if (dsRetorno.Tables[0].Rows.Count > 0)
                return dsRetorno.Tables[0].Rows[0];

            return null;
        }



        /// <summary>
        /// Retorna o saldo dos recebimentos menos os pagamentos quitados no caixa informado.
        /// </summary>
        /// <param name="lngActiveCashierId"></param>
        /// <returns></returns>
        public static double TotalBalanceByActiveCashier(Int64 lngActiveCashierId)
        {
            // Credits are OPERATION_TYPE 1 deals with PAID 1 or 2; debits are OPERATION_TYPE 2
            // deals with PAID 1 only. Both are linked to the cashier through
            // ACTIVE_CASHIER_PAID_ID. Each query binds lngActiveCashierId as its only parameter.
            StringBuilder sql = new StringBuilder();
            List<object> parameters = new List<object>();

            sql.Append("SELECT SUM(d.AMOUNT) FROM DEAL d ");
            sql.Append("INNER JOIN ACTIVE_CASHIER ac ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID ");
            sql.Append(" AND ac.ID=?) ");
            parameters.Add(lngActiveCashierId);
            sql.Append("WHERE d.OPERATION_TYPE=1 AND  ( d.PAID=1 or d.paid=2) ");
            object objTotalCredits = new Deal().InternalExecuteScalar(sql.ToString(), lngActiveCashierId);
            double dblCreditAmount = objTotalCredits == DBNull.Value
                                    ? 0.0 : Convert.ToDouble(objTotalCredits);

            // A new builder is used so the debit query does not carry over the credit query's
            // text.
            sql = new StringBuilder();
            sql.Append("SELECT SUM(d.AMOUNT) FROM DEAL d ");
            sql.Append("INNER JOIN ACTIVE_CASHIER ac ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID AND ac.ID=?) ");
            sql.Append("WHERE d.OPERATION_TYPE=2 AND d.PAID=1");

            object objTotalDebits = new Deal().InternalExecuteScalar(sql.ToString(), lngActiveCashierId);
            double dblDebitAmount = objTotalDebits == DBNull.Value
                                    ? 0.0 : Convert.ToDouble(objTotalDebits);

            // A cashier with no linked deals returns 0, because each empty sum becomes 0.
            return dblCreditAmount - dblDebitAmount;
        }

        /// <summary>
        /// Lists deals paid through cashiers that opened between startDate and endDate. The cashier
        /// id and employee id filters apply only when they are above 0. By default, only deals with
        /// an INCOME row are included.
        /// </summary>
        public static DataSet SelectDealFromActiveCashier(Int64 lngActiveCashierId, Int64 employeeId, DateTime startDate, DateTime endDate, string orderBy = "", List<int> payStatus = null, bool showExpenses = false)
        {
            if(payStatus == null)
            {
                // Without an explicit list, the report covers Constants.PayStatus.Paid and
                // PaidSchedule.
                payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule};
            }
            // Example: the list {1, 2} gives "d.paid = 1 or d.paid = 2". The values are ints
            // written into the text, not bound. An empty list leaves the parentheses empty, so
            // payStatus needs at least one value.
            var strPayStatus = string.Join(" or ", payStatus.Select(x => "d.paid = " + x));
            List<object> parameters = new List<object>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT d.*,P.NAME AS PERSON_NAME,PM.NAME AS PAYMENT_METHOD_NAME,P.CODE as PERSON_CODE,i.RECEIPT_ID " +
                        "FROM DEAL d INNER JOIN ACTIVE_CASHIER ac " +
                        "on (d.ACTIVE_CASHIER_PAID_ID=ac.ID ");

            // The cashier, employee, date and status conditions all go inside the INNER JOIN's ON
            // clause, which the closing parenthesis in the next appended text ends.
            if (lngActiveCashierId > 0)
            {
                sql.Append(" AND ac.ID=? ");
                parameters.Add(lngActiveCashierId);
            }

            if (employeeId > 0)
            {
                sql.Append(" AND ac.EMPLOYEE_ID=? ");
                parameters.Add(employeeId);
            }
            // The date placeholders come after the optional id placeholders, so startDate and
            // endDate are added after them, as the text requires.
            sql.Append(string.Format("   AND AC.INITIAL_DATE>= ? AND AC.INITIAL_DATE <= ?\r\n                                         AND ({0}))", strPayStatus));
            // showExpenses turns the income join into a LEFT JOIN, so deals without an INCOME row,
            // with a null RECEIPT_ID, are also listed.
            sql.Append(string.Format(@"
                                        LEFT JOIN PAYMENT_METHOD PM ON (PM.ID=D.PAYMENT_METHOD_ID)
                                        LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)
                                        LEFT JOIN pupil pup ON (P.ID = pup.PERSON_ID)
                                        {0} join income i on (i.deal_id=d.id)
                            ", showExpenses ? "left" : "inner"));
            parameters.Add(startDate);
            parameters.Add(endDate);
            // A setting read from the AppRegistry singleton decides whether rows are grouped by
            // person name before receipt and id.
            if (TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.CashierReporteOrderByName)
            {
                sql.Append(" order by p.name,receipt_id,d.id ");
            }
            else
            {
                sql.Append(" order by receipt_id,d.id ");
            }
            return DataObjectRow.DataSource(sql.ToString(),
                                                    parameters.ToArray());
        }

        /// <summary>
        /// Retorna informacoes de cada PAGAMENTO que contenham na tabela INCOME.
        /// </summary>
        /// <returns></returns>
        public static DataSet SelectDealFromActiveCashierMeldeVel(Int64 employeeId, DateTime startDate, DateTime endDate, List<int> payStatus = null)
        {
            // Gives one row per first parcel and person name. Each row has the summed amount, the
            // earliest deal date, the number of deals as PARCELS, and a list of product
            // descriptions. The list comes from the income rows of the first parcel's deal, with
            // the SCHEME_FIDELITY description appended for product types 1 and 2. Deals must have
            // PAID 1 or 2 in the join, must also match payStatus in the WHERE clause, and must not
            // use payment type 4.
            List<Object> parameters = new List<object>();
            if(payStatus == null)
            {
                payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
            }
            // Aggregate without a seed throws InvalidOperationException on an empty list, so
            // payStatus must hold at least one value. Example: {1, 2} gives "d.paid = 1 or d.paid
            // = 2".
            string strPayStatus = payStatus.Select(x => "d.paid = " + x).Aggregate((a, b) => string.Format("{0} or {1}", a, b));
            StringBuilder sql = new StringBuilder();
            sql.Append(String.Format(@"SELECT SUM(d.amount) as SUM_AMOUNT ,P.NAME AS PERSON_NAME, MIN(d.DEAL_DATE) as MIN_DEAL_DATE,
                           d.FIRST_PARCEL_ID, COUNT(d.ID) AS PARCELS, (Select LIST(prdt.DESCRIPTION || 
                                                    IIF(PRDT.PRODUCT_TYPE = 1 or PRDT.PRODUCT_TYPE = 2, ' ' || scf.DESCRIPTION,''), ', ') from PRODUCT prdt
                           inner join REL_INCOME_PRODUCT rip on prdt.ID = rip.PRODUCT_ID
                           inner join income i on rip.INCOME_ID = i.ID
                           left join REL_PUPIL_SCHEME rps on  MAX(d.REL_PUPIL_SCHEME_ID) = rps.id
                           left join SCHEME sch on rps.SCHEME_ID = sch.ID
                           left join SCHEME_FIDELITY scf on sch.MONTH_PERIOD = scf.FIDELITY_TIME
                           where i.deal_id=d.FIRST_PARCEL_ID ) as PRODUCT_DESCRIPTIONS
                            FROM DEAL d INNER JOIN ACTIVE_CASHIER ac 
                                        ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID 
                                         AND (d.paid = 1 or d.paid = 2))
                                 INNER JOIN PAYMENT_METHOD PM ON (PM.ID=D.PAYMENT_METHOD_ID  and PM.PAYMENT_TYPE<> 4)                                                                                     
                          LEFT join EMPLOYEE E ON (E.ID=AC.EMPLOYEE_ID)
                                        LEFT JOIN PERSON EP ON (EP.ID=E.PERSON_ID)
                                        LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)
                                        LEFT JOIN pupil pup ON (P.ID = pup.PERSON_ID)"));

            // Here the date and status conditions are in WHERE rather than in the join, so the
            // date parameters are added before the optional employee id.
            sql.Append(String.Format(@"  WHERE AC.INITIAL_DATE>= ? AND AC.INITIAL_DATE <= ?
                                         AND ({0})", strPayStatus));
            parameters.Add(startDate);
            parameters.Add(endDate);
            if (employeeId > 0)
            {
                sql.Append(" AND ac.EMPLOYEE_ID=? ");

                parameters.Add(employeeId);
            }

            // Deals with a null FIRST_PARCEL_ID fall into a single group for each person name.
            sql.Append("GROUP BY d.FIRST_PARCEL_ID,P.NAME\r\n" +
                             "order by P.NAME");
            DataSet ds = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
            return ds;
        }

        /// <summary>
        /// Sums REL_INCOME_PRODUCT amounts for each product description and activity name over the
        /// cashiers selected by id, employee and opening date, ordered by activity and then
        /// product. Because product and activity are left joined, income without products adds to a
        /// group whose description and name are null.
        /// </summary>
        public static DataSet SelectProductsFromActiveCashier(Int64 lngActiveCashierId, Int64 employeeId, DateTime startDate, DateTime endDate, string orderBy = "", List<int> payStatus = null, bool showExpenses = false)
        {
            if (payStatus == null)
            {
                payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
            }
            var strPayStatus = string.Join(" or ", payStatus.Select(x => "d.paid = " + x));
            List<object> parameters = new List<object>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT sum(rip.amount) as total_amount,prod.description as product_description,a.name as activity_name\r\n" +
                        "FROM DEAL d INNER JOIN ACTIVE_CASHIER ac \r\n            " +
                                    "on (d.ACTIVE_CASHIER_PAID_ID=ac.ID ");

            if (lngActiveCashierId > 0)
            {
                sql.Append(" AND ac.ID=? ");
                parameters.Add(lngActiveCashierId);
            }

            if (employeeId > 0)
            {
                sql.Append(" AND ac.EMPLOYEE_ID=? ");
                parameters.Add(employeeId);
            }
            // GROUP BY is written before the ORDER BY appended below, as SQL requires, and both
            // placeholders in this fragment follow the optional id placeholders.
            sql.Append(string.Format(@"   AND AC.INITIAL_DATE>= ? AND AC.INITIAL_DATE <= ?
                                        AND ({0}))
                                        {1} join income i on (i.deal_id=d.id)
                                        left join rel_income_product rip on (rip.income_id=i.id)
                                        left join product prod on (prod.id=rip.product_id)
                                        left join activity a on (a.id=prod.activity_id)
                              group by prod.description,a.name
                            ", strPayStatus, showExpenses ? "left" : "inner"));
            parameters.Add(startDate);
            parameters.Add(endDate);
            sql.Append(string.Format(@" order by a.name,prod.description "));
            return DataObjectRow.DataSource(sql.ToString(),
                                                    parameters.ToArray());
        }

        /// <summary>
        /// Gives net totals for each payment method name and type, with OPERATION_TYPE 2 amounts
        /// negated. Example: 100 of type 1 and 30 of type 2 on one method give 70. The cashier,
        /// employee, date and status conditions sit in the ACTIVE_CASHIER join.
        /// </summary>
        public static DataSet SelectTotalBalanceByPaymentMethods(Int64 lngActiveCashierId, Int64 employeeId, DateTime startDate, DateTime endDate, List<int> payStatus = null, bool showExpenses = false)
        {
            if (payStatus == null)
            {
                payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
            }
            var strPayStatus = string.Join(" or ", payStatus.Select(x => "d.paid = " + x));
            List<object> parameters = new List<object>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT pm.NAME AS payment_method_name,pm.payment_type, ");
            sql.Append("SUM(CASE WHEN d.OPERATION_TYPE=2 THEN d.AMOUNT * (-1) ELSE d.AMOUNT END) AS total ");
            sql.Append("FROM DEAL d INNER JOIN PAYMENT_METHOD pm ON (d.PAYMENT_METHOD_ID=pm.ID) ");
            // This join comes before the ACTIVE_CASHIER join, so the cashier parameters are the
            // first placeholders and are added in order.
            sql.Append(((showExpenses ? "left" : "inner") + " join income i on (i.deal_id=d.id) "));
            sql.Append("INNER JOIN ACTIVE_CASHIER ac ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID ");

            if (lngActiveCashierId > 0)
            {
                sql.Append(" AND ac.ID=? ");
                parameters.Add(lngActiveCashierId);
            }

            if (employeeId > 0)
            {
                sql.Append(" AND ac.EMPLOYEE_ID=? ");
                parameters.Add(employeeId);
            }
            sql.Append(string.Format("   AND AC.INITIAL_DATE>= ? AND AC.INITIAL_DATE <= ? AND ({0})) ", strPayStatus));
            sql.Append("GROUP BY pm.NAME,pm.payment_type ");
            parameters.Add(startDate);
            parameters.Add(endDate);
            return DataObjectRow.DataSource(sql.ToString(),
                                                    parameters.ToArray());
        }

        /// <summary>
        /// Totals for the cashiers in one multiple-cashier group, excluding OPERATION_TYPE 3.
        /// OPERATION_TYPE is also grouped, so one method can return a row for each type. With id 0
        /// the join still requires multiple_cashier_ID = 0, and cashiers opened before dateTime are
        /// also dropped.
        /// </summary>
        public static DataSet SelectTotalBalanceByPaymentMethods(Int64 multipleCashierId, DateTime dateTime, bool showExpenses = false)
        {
            List<int> payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };

            var strPayStatus = string.Join(" or ", payStatus.Select(x => "d.paid = " + x));
            List<object> parameters = new List<object>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT pm.NAME AS payment_method_name,D.OPERATION_TYPE,pm.payment_type, ");
            sql.Append("SUM(CASE WHEN d.OPERATION_TYPE=2 THEN d.AMOUNT * (-1) ELSE d.AMOUNT END) AS total ");
            sql.Append("FROM DEAL d INNER JOIN PAYMENT_METHOD pm ON (d.PAYMENT_METHOD_ID=pm.ID) ");
            sql.Append(((showExpenses ? "left" : "inner") + " join income i on (i.deal_id=d.id) "));
            sql.Append("INNER JOIN ACTIVE_CASHIER ac ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID AND ac.multiple_cashier_ID=? AND d.OPERATION_TYPE <> 3) ");
            parameters.Add(multipleCashierId);
            sql.Append(string.Format("   where ({0})", strPayStatus));

            // dateTime is bound only in this case; for any other id the date has no effect.
            if (multipleCashierId == 0)
            {
                sql.Append(" and ac.initial_date >= ? ");
                parameters.Add(dateTime);
            }
            sql.Append("GROUP BY pm.NAME,D.OPERATION_TYPE,pm.payment_type ");
            return DataObjectRow.DataSource(sql.ToString(),
                                                    parameters.ToArray());
        }

        /// <summary>
        /// Net totals by payment method id for one cashier, excluding OPERATION_TYPE 3. No status
        /// or income filter is applied, so every linked deal counts.
        /// </summary>
        public static DataSet SelectTotalBalanceByPaymentMethodsId(Int64 activeCashierId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT pm.ID AS payment_method_id, ");
            sql.Append("SUM(CASE WHEN d.OPERATION_TYPE=2 THEN d.AMOUNT * (-1) ELSE d.AMOUNT END) AS total ");
            sql.Append("FROM DEAL d INNER JOIN PAYMENT_METHOD pm ON (d.PAYMENT_METHOD_ID=pm.ID) ");
            sql.Append("INNER JOIN ACTIVE_CASHIER ac ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID AND ac.ID=? AND d.OPERATION_TYPE <> 3) ");
            sql.Append("GROUP BY pm.ID ");
            return DataObjectRow.DataSource(sql.ToString(), activeCashierId);
        }

        /// <summary>
        /// Applies the same joins and filters as SelectByActivityAndMonth but returns only the PAID
        /// column, with no ordering.
        /// </summary>
        public static DataSet SelectByActivityAndMonthold(Int64 activityId, Int64 productId, Int64 productClassId, DateTime initialDate, DateTime finalDate, List<int> payStatus = null)
        {
            StringBuilder sql = new StringBuilder();

            List<object> parameters = new List<object>();

            sql.Append(" SELECT d.paid " +
                        " FROM DEAL D ");

            sql.Append(" INNER JOIN INCOME INC ON (INC.DEAL_ID = D.ID)  ");
            sql.Append("INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID) ");
            sql.Append("INNER JOIN PRODUCT PRO ON (RIP.PRODUCT_ID = PRO.ID) ");
            // The product class placeholder sits in a join before the WHERE clause, so its value
            // is added before the dates.
            if (productClassId > 0)
            {
                sql.Append("inner JOIN rel_PRODUCT_class rpc ON (rpc.PRODUCT_ID = PRO.ID and rpc.product_class_ID = ? ) ");
                parameters.Add(productClassId);
            }
            sql.Append("INNER join person p on (  d.PERSON_ID= p.id) ");
            sql.Append("LEFT JOIN PAYMENT_METHOD PM ON (D.PAYMENT_METHOD_ID = PM.ID) ");

            sql.Append("left JOIN ACTIVITY AC ON (AC.ID = PRO.ACTIVITY_ID) ");
            sql.Append("left join rel_pupil_scheme rps on ( rps.id=d.rel_pupil_scheme_id) ");

            sql.Append("WHERE D.PAY_DATE >= ? and D.PAY_DATE <= ? ");

            parameters.Add(initialDate);
            parameters.Add(finalDate);

            sql.Append("  AND D.OPERATION_TYPE = 1 ");


            if (activityId > 0)
            {
                sql.Append(" and ( PRO.ACTIVITY_ID = ? ) ");
                parameters.Add(activityId);
            }

            if (productId > 0)
            {
                sql.Append(" and ( PRO.ID = ? ) ");
                parameters.Add(productId);
            }
            // With no list, only Constants.PayStatus.Paid is bound. A list is written into the
            // text instead, and Aggregate throws on an empty list.
            if (payStatus == null)
            {
                sql.Append("AND  D.PAID = ? ");
                parameters.Add(Constants.PayStatus.Paid);
            }
            else
            {
                sql.Append($"AND ({payStatus.Select(item => $"d.paid={item}").Aggregate((a,b) => $"{a} or {b}")})   ");
            }

            return DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Returns one row per product line of OPERATION_TYPE 1 deals paid within the range, with
        /// optional activity, product and product-class filters, ordered by product id and person
        /// name. Deals without an INCOME row, product line or person do not appear, because those
        /// joins are inner.
        /// </summary>
        public static DataSet SelectByActivityAndMonth(Int64 activityId, Int64 productId, Int64 productClassId, DateTime initialDate, DateTime finalDate, List<int> payStatus = null)
        {
            StringBuilder sql = new StringBuilder();

            List<object> parameters = new List<object>();

            // VALOR takes the product line amount, falls back to the deal amount, then to '0', and
            // is cast to DECIMAL(10,2). Example: a null line amount on a deal of 150 gives 150.00.
            sql.Append("SELECT d.paid,d.PAY_DATE as DATA_PAGAMENTO, P.NAME AS NOME,PRO.description AS product_name,P.CODE, " +
                        "(cast(COALESCE(COALESCE((RIP.AMOUNT), (D.AMOUNT)), '0') AS DECIMAL(10,2))) AS VALOR, " +
                        "PRO.PRODUCT_VALUE,PM.NAME AS PAYMENT_METHOD_NAME  ");
            // When the deal has no scheme, MENSALIDADE_EMDIA_ATE falls back to the largest pay
            // value across all of the person's pupil schemes. DESCRICAO becomes 'Sem plano' when
            // the product has no description.
            sql.Append(",COALESCE(PRO.DESCRIPTION, 'Sem plano') AS DESCRICAO, " +
                       "coalesce(rps.pay,(select max(rps2.pay) from rel_pupil_scheme rps2 inner join pupil pup2 on pup2.id=rps2.pupil_id and  pup2.person_id=d.person_id )) as MENSALIDADE_EMDIA_ATE,  AC.NAME AS ACTIVITY_NAME, AC.ID AS ACTIVITY_ID ");
            sql.Append("FROM DEAL D ");
            sql.Append("INNER JOIN INCOME INC ON (INC.DEAL_ID = D.ID)  ");
            sql.Append("INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID) ");
            sql.Append("INNER JOIN PRODUCT PRO ON (RIP.PRODUCT_ID = PRO.ID) ");
            if (productClassId > 0)
            {
                sql.Append("inner JOIN rel_PRODUCT_class rpc ON (rpc.PRODUCT_ID = PRO.ID and rpc.product_class_ID = ? ) ");
                parameters.Add(productClassId);
            }
            sql.Append("INNER join person p on (  d.PERSON_ID= p.id) ");
            sql.Append("LEFT JOIN PAYMENT_METHOD PM ON (D.PAYMENT_METHOD_ID = PM.ID) ");

            sql.Append("left JOIN ACTIVITY AC ON (AC.ID = PRO.ACTIVITY_ID) ");
            sql.Append("left join rel_pupil_scheme rps on ( rps.id=d.rel_pupil_scheme_id) ");

            // Both PAY_DATE bounds are inclusive. The dates are added after the optional
            // product-class value, because that placeholder is earlier in the text.
            sql.Append("WHERE D.PAY_DATE >= ? and D.PAY_DATE <= ? AND ");
            sql.Append(" D.OPERATION_TYPE = 1 ");

            parameters.Add(initialDate);
            parameters.Add(finalDate);

            if (activityId > 0)
            {
                sql.Append(" and ( PRO.ACTIVITY_ID = ? ) ");
                parameters.Add(activityId);
            }

            if (productId > 0)
            {
                sql.Append(" and ( PRO.ID = ? ) ");
                parameters.Add(productId);
            }
            // Null payStatus binds only Constants.PayStatus.Paid; a given list is written into the
            // text as ORed equalities and must not be empty.
            if (payStatus == null)
            {
                sql.Append("AND  D.PAID = ? ");
                parameters.Add(Constants.PayStatus.Paid);
            }
            else
            {
                sql.Append($"AND ({payStatus.Select(item => $"d.paid={item}").Aggregate((a,b) => $"{a} or {b}")})   ");
            }
            sql.Append("ORDER BY PRO.ID,p.name ");

            return DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Sums PAID 1 deals of OPERATION_TYPE 1 and 2 for each deal date, payment method name and
        /// type, within an inclusive DEAL_DATE range. Deals with different time parts on the same
        /// day form separate groups.
        /// </summary>
        public static DataSet GetGraphicReport(DateTime initialDate, DateTime finalDate)
        {
            StringBuilder sql =
                new StringBuilder();

            sql.Append("SELECT D.OPERATION_TYPE AS OPERATION_TYPE, SUM(D.AMOUNT) AS AMOUNT, PD.NAME as PAYMENT_METHOD_NAME, D.DEAL_DATE ");
            sql.Append("FROM DEAL D ");
            sql.Append("INNER JOIN PAYMENT_METHOD pd ON (PD.ID = d.PAYMENT_METHOD_ID) ");
            sql.Append("WHERE D.DEAL_DATE >= ? AND D.DEAL_DATE <= ? ");
            sql.Append("AND D.PAID = 1 ");
            sql.Append("AND (D.OPERATION_TYPE = 1 OR D.OPERATION_TYPE = 2) ");
            sql.Append("GROUP BY D.DEAL_DATE, PAYMENT_METHOD_NAME, D.OPERATION_TYPE ");
            sql.Append("ORDER BY D.DEAL_DATE ");

            return DataObjectRow.DataSource(sql.ToString(), initialDate, finalDate);
        }

        /// <summary>
        /// Sums amounts of PAID 1 deals that have an INCOME row, with DEAL_DATE between the bounds
        /// inclusive. Each matching INCOME row adds the deal's amount once, and an empty result is
        /// 0.
        /// </summary>
        public static double TotalIncomesFromDateInterval(DateTime dtStart, DateTime dtEnd)
        {
            StringBuilder sql =
                new StringBuilder();

            sql.Append("SELECT SUM(d.AMOUNT) FROM DEAL d ");
            sql.Append("INNER JOIN INCOME i ON (d.ID=i.DEAL_ID ) ");
            sql.Append("WHERE d.PAID=1 AND d.DEAL_DATE ");
            sql.Append("BETWEEN ? AND ?");

            Deal deal = new Deal();
            object objRetorno = deal.InternalExecuteScalar(sql.ToString(), dtStart, dtEnd);

            if (objRetorno != DBNull.Value)
            {
                return Convert.ToDouble(objRetorno);
            }
            return 0d;
        }

        /// <summary>
        /// The expense counterpart: joins EXPENSE instead of INCOME, with the same status, date
        /// range and zero fallback.
        /// </summary>
        public static double TotalExpensesFromDateInterval(DateTime dtStart, DateTime dtEnd)
        {
            StringBuilder sql =
                new StringBuilder();

            sql.Append("SELECT SUM(d.AMOUNT) FROM DEAL d ");
            sql.Append("INNER JOIN EXPENSE e ON (d.ID=e.DEAL_ID ) ");
            sql.Append("WHERE d.PAID=1 AND d.DEAL_DATE ");
            sql.Append("BETWEEN ? AND ?");

            Deal deal = new Deal();
            object objRetorno = deal.InternalExecuteScalar(sql.ToString(), dtStart, dtEnd);

            if (objRetorno != DBNull.Value)
            {
                return Convert.ToDouble(objRetorno);
            }
            return 0d;
        }

        /// <summary>
        /// All deals of one pupil scheme, latest pay date first.
        /// </summary>
        public static List<Deal> GetAllFromPupilSchemeId(long relPupilSchemeId)
        {
            StringBuilder sql =
                new StringBuilder();

            sql.Append("SELECT * FROM DEAL ");
            sql.Append("WHERE REL_PUPIL_SCHEME_ID = ? ORDER BY PAY_DATE DESC;  ");

            return new Deal().SelectInternal(new List<Deal>(), sql.ToString(), relPupilSchemeId) as List<Deal>;
        }

        /// <summary>
        /// Only ids are selected, so each returned Deal holds just ID before it is reduced to its
        /// Id. The result is null only when the cast to List&lt;Deal&gt; fails, and is otherwise a
        /// possibly empty list ordered by deal date.
        /// </summary>
        public static List<long> GetParcelsId(long firstParcelId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT D.ID FROM DEAL D WHERE D.PRORATED = 1 AND D.FIRST_PARCEL_ID = ? ORDER BY D.DEAL_DATE ASC");
            List<Deal> deals = new Deal().SelectInternal(new List<Deal>(), sql.ToString(), firstParcelId) as List<Deal>;
            if (deals != null)
            {
                List<long> listParcels = deals.Select(x => x.Id).ToList();
                return listParcels;
            }
            return null;
        }

        /// <summary>
        /// Prorated deals whose FIRST_PARCEL_ID equals the given id, earliest deal date first, with
        /// every column loaded.
        /// </summary>
        public static List<Deal> GetParcels(long firstParcelId)
        {
            StringBuilder sql =
                new StringBuilder();
            sql.Append("SELECT D.* FROM DEAL D WHERE D.PRORATED = 1 AND D.FIRST_PARCEL_ID = ? ORDER BY D.DEAL_DATE ASC");
            return new Deal().SelectInternal(new List<Deal>(), sql.ToString(), firstParcelId) as List<Deal>;
        }

        /// <summary>
        /// Sums PAID 1 deals by year, or by year and month, of PAY_DATE within an inclusive range.
        /// Amounts of every operation type are added without sign. No ORDER BY is applied, and
        /// month labels are not zero-padded, so month 3 of year Y reads "Y/3".
        /// </summary>
        public static DataSet GetYearlyReport(DateTime initialDate, DateTime finalDate, int groupBy = 0)
        {
            StringBuilder sql = new StringBuilder();
            //The field DATE_YEAR returns the information printed on the graph.
            //If groupBy = 1, the date_year will return only the year,
            //otherwise it returns the year and the month.

            sql.Append("SELECT SUM(D.AMOUNT) AS AMOUNT,");
            if (groupBy == 1)
                sql.Append("  EXTRACT(YEAR FROM D.PAY_DATE) AS DATE_YEAR ");
            else
                sql.Append(" EXTRACT(YEAR FROM D.PAY_DATE) || '/' || EXTRACT(MONTH FROM D.PAY_DATE) AS DATE_YEAR ");
            sql.Append("FROM DEAL D ");
            sql.Append("WHERE D.PAY_DATE >= ? AND D.PAY_DATE <= ? AND D.PAID = 1 ");
            if (groupBy == 1)
                sql.Append("GROUP BY EXTRACT(YEAR FROM D.PAY_DATE) ");
            else
                sql.Append("GROUP BY EXTRACT(YEAR FROM D.PAY_DATE), EXTRACT(MONTH FROM D.PAY_DATE) ");

            return DataObjectRow.DataSource(sql.ToString(), initialDate, finalDate);
        }


        /// <summary>
        /// Exact match on person, deal date (time part included) and amount; all three values are
        /// bound positionally.
        /// </summary>
        public static List<Deal> Select(long? personId, DateTime dateTime, decimal amount)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * from deal where person_id =? and deal_date = ? and amount = ?");
            return new Deal().SelectInternal(new List<Deal>(), sb.ToString(), new object[] { personId, dateTime, amount }) as List<Deal>;
        }

        /// <summary>
        /// Retorna o quanto tem de movimentos recebimentos (previsto e quitado é padrão?) 
        /// </summary>
        /// <returns></returns>
        public static DataSet SelectDealFromActiveCashierDate(DateTime cachierStartDate, DateTime cachierEndDate, bool withMoneyAccount, Int64 multipleCashierId, List<int> payStatus = null, bool showExpenses = false)
        {
            if (payStatus == null)
            {
                payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
            }
            var strPayStatus = string.Join(" or ", payStatus.Select(x => "d.paid = " + x));
            string paymentType = string.Empty;
            // The payment-type number is written straight into the join text, so it needs no
            // parameter slot.
            if (!withMoneyAccount)
                paymentType = " and PM.PAYMENT_TYPE<> " + Constants.PaymentType.MoneyAccount;

            // The two dates are the first parameters because their placeholders are in the first
            // join. The optional group id is added after them.
            List<object> parameters = new List<object>() { cachierStartDate, cachierEndDate };
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format(@"SELECT 
                            d.*,P.NAME AS PERSON_NAME,ac.employee_id,
                            PM.NAME AS PAYMENT_METHOD_NAME,P.CODE as PERSON_CODE,i.RECEIPT_ID,
                            pm.payment_type,
                            EP.NAME AS EMPLOYEE_NAME
                            FROM DEAL d INNER JOIN ACTIVE_CASHIER ac 
                                        ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID 
                                        AND ac.initial_date >= ? and ac.initial_date <= ?  AND ({0}))
                                 INNER JOIN PAYMENT_METHOD PM ON (PM.ID=D.PAYMENT_METHOD_ID {1})                                                                                     
                          LEFT join EMPLOYEE E ON (E.ID=AC.EMPLOYEE_ID)
                                        LEFT JOIN PERSON EP ON (EP.ID=E.PERSON_ID)
                                        
                                        LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)
                                        LEFT JOIN pupil pup ON (P.ID = pup.PERSON_ID)
                                        {2} join income i on (i.deal_id=d.id)
                            ", strPayStatus, paymentType, showExpenses ? "left" : "inner"));

            // WHERE 1=1 lets the optional filter start with "and" whether or not it is present.
            sql.Append(" WHERE 1=1 ");

            if (multipleCashierId > 0)
            {
                sql.Append(" and ac.multiple_cashier_id = ? ");
                parameters.Add(multipleCashierId);
            }


            sql.Append(@" order by ep.name,pm.name,i.receipt_id,d.id");

            DataSet ds = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());

            return ds;
        }

        /// <summary>
        /// Lists the deals of one multiple-cashier group, excluding OPERATION_TYPE 3, with the
        /// employee and customer names, ordered by deal date. The DataSet is returned as dynamic.
        /// As in the matching SelectTotalBalanceByPaymentMethods overload, id 0 also applies the
        /// opening-date filter.
        /// </summary>
        public static dynamic SelectDealByMultipleChashier(Int64 multipleCashierId, DateTime dateTime, bool showExpenses = false)
        {
            List<int> payStatus = new List<int>() { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };

            var strPayStatus = string.Join(" or ", payStatus.Select(x => "d.paid = " + x));
            StringBuilder sql = new StringBuilder();
            List<object> parameters = new List<object>();
            sql.Append(string.Format(@"SELECT d.*,emp_person.name as employee_name, P.NAME AS PERSON_NAME,PM.NAME AS PAYMENT_METHOD_NAME,P.CODE as PERSON_CODE,i.RECEIPT_ID
                                        FROM DEAL d INNER JOIN ACTIVE_CASHIER ac 
                                                    ON (d.ACTIVE_CASHIER_PAID_ID=ac.ID 
                                                    AND ac.MULTIPLE_CASHIER_ID=? AND d.OPERATION_TYPE <> 3)
                                                    LEFT JOIN PAYMENT_METHOD PM ON (PM.ID=D.PAYMENT_METHOD_ID)
                                                    LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)  
                                                    left join employee e on (ac.employee_id=e.id)
                                                    LEFT JOIN PERSON emp_person ON (emp_person.ID = e.PERSON_ID)
                                                    LEFT JOIN pupil pup ON (P.ID = pup.PERSON_ID)
                                                    {0} join income i on (i.deal_id=d.id)
                                                 
                                        ", (showExpenses ? "left" : "inner")));
            parameters.Add(multipleCashierId);
            sql.Append(string.Format("   where ({0})", strPayStatus));

            if (multipleCashierId == 0)
            {
                sql.Append(" and ac.initial_date >= ? ");
                parameters.Add(dateTime);
            }
            sql.Append(@" order by d.deal_date");
            return DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Returns true when deals created in the range for the person, excluding PAID -1, are
        /// grouped by first parcel and at least one group sums exactly to amount. Example: two
        /// parcels of 50 in one group match amount 100. Deals with a null first parcel form a
        /// single group.
        /// </summary>
        public static bool CheckRepeatedPayments(DateTime startDate, DateTime endDate, Int64 personId, decimal amount)
        {
            var strSql = @"select sum(d.amount),d.first_parcel_id 
                        from deal d 
                        where d.create_date >= ? and d.create_date <= ? 
                              and d.person_id = ? and d.paid <> ?
                        group by d.first_parcel_id
                        having sum(d.amount) = ?";

            // The status bound for "d.paid <> ?" is the literal -1, not a Constants value.
            var deals =  Deal.SelectInternalList<DataObjectRow>(transaction: null, sql: strSql, args: new object[] { startDate, endDate, personId, -1, amount });

            return deals.Count> 0;
        }

        /// <summary>
        /// Lists paid income deals with a pay date in the half-open range from startDate to
        /// endDate. It keeps only product lines of taxable types, summed and listed for each deal,
        /// and limits rows to the given payment methods or, when peopleNeedTicketSale is set,
        /// income flagged as needing a ticket sale. The first parameter, Paid, belongs to the
        /// PAYMENT_METHOD join, then come the two dates, the method ids and the flag value 1.
        /// </summary>
        public static dynamic SelectByPaymentDate(DateTime startDate, DateTime endDate, long[] paymentMethods, bool peopleNeedTicketSale)
        {
            List<Object> parameters = new List<object>();
            var strSql = @"SELECT d.id,d.pay_date,d.operation_type,emp_person.name as employee_name, p.cpf,ts.number as ticket_sale_number,
                                P.NAME AS PERSON_NAME,PM.NAME AS PAYMENT_METHOD_NAME,
                                P.CODE as PERSON_CODE,p.mail as person_email, sum(rip.amount) as amount, list(rip.description) as description
                            FROM DEAL d INNER JOIN PAYMENT_METHOD PM ON (PM.ID=D.PAYMENT_METHOD_ID AND  d.OPERATION_TYPE = 1 AND D.PAID= ? )
                                        inner join income i  on (i.deal_id=d.id )
                                        inner join rel_income_product rip on (rip.income_id= i.id )
                                      
                          ";

            // Example: taxable types {1, 3} give " AND (   prod.PRODUCT_TYPE= 1  OR
            // prod.PRODUCT_TYPE= 3  ) ". With no taxable types the string stays empty and the
            // product join has no type filter.
            string taxableProductCondition = string.Empty;
            foreach (var productType in ProductUtil.GetTaxableProductTypes())
            {
                if (taxableProductCondition == string.Empty)
                {
                    taxableProductCondition += " AND ( ";
                }
                else
                {
                    taxableProductCondition += " OR ";
                }
                taxableProductCondition += $"  prod.PRODUCT_TYPE= {productType} ";
            }
            if (taxableProductCondition != string.Empty)
            {
                taxableProductCondition += " ) ";
            }

            strSql += $"  inner join product prod  on (rip.product_id= prod.id {taxableProductCondition})";

            strSql += @"   inner JOIN PERSON P ON (P.ID = D.PERSON_ID)  
                                        inner JOIN ACTIVE_CASHIER AC ON (AC.ID = D.ACTIVE_CASHIER_PAID_ID)  
                                        inner join employee e on (ac.employee_id=e.id)
                                        inner JOIN PERSON emp_person ON (emp_person.ID = e.PERSON_ID)
                                        left join rel_ticket_sale_deal rtsd on (rtsd.deal_id=d.id )
                                        left join ticket_sale ts on (rtsd.ticket_sale_id=ts.id )
                            where d.pay_date >= ? and    d.pay_date < ?   
                            ";
            parameters.Add(Constants.PayStatus.Paid);
            parameters.Add(startDate);
            parameters.Add(endDate);

            // The fixed first comparison lets every following term begin with "or". With no
            // methods and no flag, the parenthesis holds only that comparison.
            strSql += "  and  ( d.PAYMENT_METHOD_ID = -1000 ";
            foreach (var paymentMethod in paymentMethods)
            {
                strSql += "  or   d.PAYMENT_METHOD_ID = ?  ";
                parameters.Add(paymentMethod);
            }
            if (peopleNeedTicketSale)
            {
                strSql += "  or   i.need_ticket_sale = ?  ";
                parameters.Add(1);
            }
            strSql += " ) ";

            // Grouping by deal id collapses the product lines into one row per deal, summing their
            // amounts and listing their descriptions.
            strSql += @" group by d.id,emp_person.name, p.cpf,ts.number,
                                P.NAME,PM.NAME,
                                P.CODE,
                                p.mail,
                                d.pay_date,d.operation_type";




            strSql += @" order by d.pay_date";

            DataSet ds = DataObjectRow.DataSource(strSql.ToString(), parameters.ToArray());

            return ds;
        }

        /// <summary>
        /// Returns, as a single scalar, the comma list of product line descriptions of taxable
        /// types for one deal, using the same taxable condition as SelectByPaymentDate.
        /// </summary>
        public static dynamic GetTaxableDescription(Int64 dealId)
        {
            List<object> parameters = new List<object>();
            var strSql = @"SELECT list(rip.description) as description
                            FROM DEAL d inner join income i  on (i.deal_id=d.id )
                                        inner join rel_income_product rip on (rip.income_id= i.id )
                                      
                          ";

            string taxableProductCondition = string.Empty;
            foreach (var productType in ProductUtil.GetTaxableProductTypes())
            {
                if (taxableProductCondition == string.Empty)
                {
                    taxableProductCondition += " AND ( ";
                }
                else
                {
                    taxableProductCondition += " OR ";
                }
                taxableProductCondition += $"  prod.PRODUCT_TYPE= {productType} ";
            }
            if (taxableProductCondition != string.Empty)
            {
                taxableProductCondition += " ) ";
            }

            strSql += $"  inner join product prod  on (rip.product_id= prod.id {taxableProductCondition})";

            strSql += @"   where d.id = ?   
                            ";
            parameters.Add(dealId);

            return DataObjectRow.ExecuteScalar(strSql, parameters.ToArray());
        }

        /// <summary>
        /// CREATE_DATE is the column that ChangePayStatus clamps PAY_DATE against and that
        /// CheckRepeatedPayments, GetTotal, GetMonthlyTotal and SelectMoreThan filter on.
        /// </summary>
        public DateTime CreateDate
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["CREATE_DATE"]); }
            set { this["CREATE_DATE"] = value; }
        }

        public string Obs
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(this["OBS"]); }
            set { this["OBS"] = value; }
        }
        /// <summary>
        /// Kept as a string rather than a number, read through DataConvert.ToString.
        /// </summary>
        public string ParcelNumber
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(this["parcel_number"]); }
            set { this["parcel_number"] = value; }
        }

        /// <summary>
        /// Exact, case-as-stored match on DESCRIPTION, unlike the SuperLike searches used by the
        /// grid methods.
        /// </summary>
        public static List<Deal> SelectByDescription(string description) => Deal.SelectInternalList<Deal>(null, "select * from deal where description=?", description);
        /// <summary>
        /// Returns a person's unpaid income deals whose deal date is earlier than the current
        /// moment. The parameters follow the placeholders: NotPaid status, DateTime.Now, income
        /// operation type, person id.
        /// </summary>
        internal static List<Deal> SelectMaturityDeals(long personId)
        {
            var parameters = new List<object>();
            var sql = @"select d.* from deal d
                        where d.paid =? and deal_date < ?  and d.operation_type= ? and d.person_id = ?";
            parameters.Add(Constants.PayStatus.NotPaid);
            parameters.Add(DateTime.Now);
            parameters.Add(Constants.OperationType.Income);
            parameters.Add(personId);
            return Deal.SelectInternalList<Deal>(null, sql, parameters.ToArray()).ToList();
        }

        /// <summary>
        /// Read through DataConvert.ToInt64 with 0 as the second argument.
        /// SelectToGridViewByPersonId joins this column to PERSON to show who canceled the deal.
        /// </summary>
        public long CanceledByPersonId
        {
            get
            {
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(this["canceled_by_person_id"], 0);
            }
            set
            {
                this["canceled_by_person_id"] = value;
            }
        }

        /// <summary>
        /// Sums product line amounts for MonthlyService products on deals created in the half-open
        /// range from startDate to endDate with PAID at least 0. A personId above 0 limits the sum
        /// to one person. The optional transaction is passed to ExecuteScalar, so the sum can run
        /// inside a caller's open transaction.
        /// </summary>
        internal static decimal GetMonthlyTotal(DateTime startDate, DateTime endDate, long personId, DbTransaction transaction = null)
        {
            var parameters = new List<object>();
            var sql = @"SELECT SUM(rip.AMOUNT) FROM DEAL d " +
                        " inner join income i" +
                        " on ( i.deal_id=d.id)" +
                        " inner join rel_income_product rip on (rip.income_id=i.id )" +
                        " inner join product p on (rip.product_id=p.id )" +
                        " WHERE d.CREATE_DATE >= ? AND d.CREATE_DATE< ?   and d.paid>=0 and p.product_type = ? ";

            parameters.Add(startDate);
            parameters.Add(endDate);
            parameters.Add(Constants.ProductType.MonthlyService);
            if (personId > 0)
            {
                sql += "AND d.PERSON_ID = ?";
                parameters.Add(personId);
            }

            return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(DataObjectRow.ExecuteScalar(sql, transaction, parameters.ToArray()), 0);
        }

        /// <summary>
        /// Sums whole deal amounts, not product lines, for deals created in the half-open range
        /// with PAID at least 0. A personId above 0 adds a person filter. The result is converted
        /// with DataConvert.ToDecimal, with 0 passed as the second argument.
        /// </summary>
        internal static decimal GetTotal(DateTime startDate, DateTime endDate, long personId, DbTransaction transaction = null)
        {
            var parameters = new List<object>();
            var sql = "SELECT SUM(D.AMOUNT) FROM DEAL d WHERE CREATE_DATE >= ? AND CREATE_DATE< ?   and d.paid>=0";

            parameters.Add(startDate);
            parameters.Add(endDate);
            if (personId > 0)
            {
                sql += "AND PERSON_ID = ?";
                parameters.Add(personId);
            }

            return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(DataObjectRow.ExecuteScalar(sql, transaction, parameters.ToArray()), 0);
        }

        /// <summary>
        /// Returns deals with an id above dealId that were created at or after dateTime, in
        /// ascending id order, through SelectInternalList with no transaction.
        /// </summary>
        internal static IEnumerable<Deal> SelectMoreThan(long dealId, DateTime dateTime)
        {
            var sql = "select * from deal where id > ? and create_date >= ? order by id";
            return Deal.SelectInternalList<Deal>(null, sql, dealId, dateTime);
        }
        #endregion
    }
}
