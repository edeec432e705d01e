/*
 * Maps one EMPLOYEE_COMMISSION row onto a DataObject record and supplies the static queries that
 * load, count, page, add, change and delete those rows. Each property reads or writes a named
 * column through the base indexer, so a property is the same as its column value on the loaded
 * row. Static finders build an instance or call DataObject helpers, pass positional "?" parameters
 * in the order they appear in the SQL, and can run inside a caller's transaction. Open-ended
 * commissions are stored with END_DATE equal to DateTime.MaxValue, and the date-filtered queries
 * depend on that to find current records.
 */
namespace Caldazo.Academy.Lib.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using Caldazo.Academy.Lib.Extensions;
    using Bridevan.Biblioteca.DatabaseLib.DataObject;
    using Bridevan.Biblioteca.DatabaseLib.Util;

    /// <summary>
    /// Caldazo.Academy.Lib.EmployeeCommission
    /// </summary>
    [DataObject]
    public class EmployeeCommission : DataObject
    {
        /// <summary>
        /// new
        /// </summary>
        public EmployeeCommission()
            : base("EMPLOYEE_COMMISSION", null)
        {
        }

        /// <summary>
        /// Binds the record to a caller's transaction, so the static finders that take one load and
        /// save within that same unit of work.
        /// </summary>
        public EmployeeCommission(IDbTransaction transaction)
            : base("EMPLOYEE_COMMISSION", transaction)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        public EmployeeCommission(long lngId)
            : this()
        {
            // The id is formatted straight into the SQL text instead of being passed as a "?"
            // parameter, so the parameter array below is empty.
            string strSQL = string.Format("SELECT * FROM EMPLOYEE_COMMISSION WHERE ID={0}", lngId);
            // Loads the matching row into this instance; the other constructors leave the record
            // unloaded.
            SelectInternal(strSQL, new object[] { });
        }

        #region Properties

        /// <summary>
        /// Id
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            // Passes 0L as the fallback argument to DataConvert, unlike PupilId and the other ids
            // below, which use Convert directly.
            get { return DataConvert.ToInt64(this["ID"], 0L); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// EmployeeId
        /// </summary>
        [DataObjectField(false)]
        public long EmployeeId
        {
            get { return DataConvert.ToInt64(this["EMPLOYEE_ID"], 0L); }
            set { this["EMPLOYEE_ID"] = value; }
        }

        /// <summary>
        /// ActivityId
        /// </summary>
        public long ActivityId
        {
            // Reads through base rather than this; both reach the same indexer unless a subclass
            // overrides it.
            get { return DataConvert.ToInt64(base["ACTIVITY_ID"], 0L); }
            set { this["ACTIVITY_ID"] = value; }
        }

        /// <summary>
        /// Frequency
        /// </summary>
        public int Frequency
        {
            // The value is read as a 16-bit integer and widened to int, while the setter stores
            // the full int.
            get { return DataConvert.ToInt16(this["FREQUENCY"], (short)0); }
            set { this["FREQUENCY"] = value; }
        }

        /// <summary>
        /// FrequencyType
        /// </summary>
        public int FrequencyType
        {
            get { return DataConvert.ToInt16(this["FREQUENCY_TYPE"], (short)0); }
            set { this["FREQUENCY_TYPE"] = value; }
        }

        /// <summary>
        /// StartDate
        /// </summary>
        [DataObjectField(false)]
        public DateTime StartDate
        {
            get { return DataConvert.ToDateTime(this["START_DATE"]); }
            set { this["START_DATE"] = value; }
        }

        /// <summary>
        /// EndDate
        /// </summary>
        [DataObjectField(false)]
        public DateTime EndDate
        {
            get { return DataConvert.ToDateTime(this["END_DATE"]); }
            set { this["END_DATE"] = value; }
        }

        /// <summary>
        /// PupilId
        /// </summary>
        [DataObjectField(false)]
        public long PupilId
        {
            // Convert.ToInt64 throws InvalidCastException when the column holds DBNull, so this
            // getter needs a loaded, non-null PUPIL_ID.
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        /// <summary>
        /// SchemeItemId
        /// </summary>
        [DataObjectField(false)]
        public long SchemeItemId
        {
            get { return Convert.ToInt64(this["SCHEME_ITEM_ID"]); }
            set { this["SCHEME_ITEM_ID"] = value; }
        }

        /// <summary>
        /// SchemeItemPayedValue
        /// </summary>
        [DataObjectField(false)]
        public decimal SchemeItemPayedValue
        {
            // The property reads and writes the SCHEME_ITEM_COST column, not a column named after
            // the property.
            get { return Convert.ToDecimal(this["SCHEME_ITEM_COST"]); }
            set { this["SCHEME_ITEM_COST"] = value; }
        }

        /// <summary>
        /// PupilClassId
        /// </summary>
        [DataObjectField(false)]
        public long PupilClassId
        {
            get { return Convert.ToInt64(this["PUPIL_CLASS_ID"]); }
            set { this["PUPIL_CLASS_ID"] = value; }
        }

        /// <summary>
        /// Commission
        /// </summary>
        [DataObjectField(false)]
        public decimal Commission
        {
            // A DBNull column reads as 0 here, so a missing commission and a zero commission look
            // the same to callers.
            get { return this["COMMISSION"] != DBNull.Value ? Convert.ToDecimal(this["COMMISSION"]) : 0; }
            set { this["COMMISSION"] = value; }
        }

        /// <summary>
        /// Discount
        /// </summary>
        [DataObjectField(false)]
        public decimal Discount
        {
            // Same DBNull-to-zero rule as Commission.
            get { return this["DISCOUNT"] != DBNull.Value ? Convert.ToDecimal(this["DISCOUNT"]) : 0; }
            set { this["DISCOUNT"] = value; }
        }
        #endregion

        #region Class Method

        /// <summary>
        /// CreateNew
        /// </summary>
        public override DataObject CreateNew()
        {
            // Lets the base class make fresh instances of this exact type, for example when it
            // fills a result list.
            return new EmployeeCommission();
        }

        /// <summary>
        /// ReadOnlyFields
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // Marks the id column as read-only, so it is left for the database to supply and not
            // written from this object.
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// PrimaryKeyFields
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            // The id column alone identifies a row for update and delete.
            get { return new string[] { "id" }; }
        }

        #endregion Class Method

        #region Static Methods

        /// <summary>
        /// SelectRow
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reads the "id" column of an existing row and fetches that record again from the
            // database.
            return SelectRow(Convert.ToInt64((objOldDataRow["id"])));
        }

        /// <summary>
        /// SelectRow
        /// </summary>
        public static DataRow SelectRow(long employeeComissionId)
        {
            // The id is formatted straight into the SQL text, and the parameter array passed below
            // is empty.
            String strSQL = String.Format("SELECT e.* FROM EMPLOYEE_COMMISSION e WHERE e.ID = {0}",
                                          employeeComissionId);

            DataSet ds = DataObjectRow.DataSource(strSQL, new object[0]);
            // DataRowCollection throws IndexOutOfRangeException when no row has that id, so
            // callers get an exception rather than null.
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// GetCount
        /// </summary>
        public static int GetCount()
        {
            // COUNT(ID) counts only rows with a non-null ID; the throwaway instance just supplies
            // access to InternalExecuteScalar.
            object objOut = new EmployeeCommission().InternalExecuteScalar("SELECT COUNT(ID) FROM EMPLOYEE_COMMISSION",  new object[0]);
            return Convert.ToInt32(objOut);
        }

        /// <summary>
        /// GetCount
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            // The WHERE clause comes entirely from SQLFormat.SuperLike, joined with OR logic, and
            // takes no "?" parameters.
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append("SELECT COUNT(ID) FROM EMPLOYEE_COMMISSION WHERE ");
            sbCommand.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            object objOut = new EmployeeCommission().InternalExecuteScalar(sbCommand.ToString(), new object[0]);
            return Convert.ToInt32(objOut);
        }

        /// <summary>
        /// Loads the commission for one pupil, class and scheme item, with an optional transaction.
        /// </summary>
        public static EmployeeCommission SelectLastEmployeeCommission(long pupilClassId, long schemeItemId,
                                                                      long pupilId,
                                                                      IDbTransaction transaction = null)
        {
            List<Object> lstParameters = new List<object>();
            StringBuilder sbCommand = new StringBuilder();
            // Each "?" is matched by position, so every Append of a condition is followed at once
            // by the Add of its value.
            sbCommand.Append(" SELECT * FROM EMPLOYEE_COMMISSION ");
            sbCommand.Append(" WHERE PUPIL_ID = ? ");
            lstParameters.Add(pupilId);
            sbCommand.Append(" AND PUPIL_CLASS_ID = ? ");
            lstParameters.Add(pupilClassId);
            sbCommand.Append(" AND SCHEME_ITEM_ID = ? ");
            lstParameters.Add(schemeItemId);
            // Sorting by END_DATE descending puts the latest-ending record first; an open-ended
            // record with END_DATE = DateTime.MaxValue sorts ahead of all others.
            sbCommand.Append(" order  by END_DATE desc ");

            DataObject objOut = new EmployeeCommission(transaction).SelectInternal(sbCommand.ToString(),
                                                                                   lstParameters.ToArray());
            return (EmployeeCommission)objOut;
        }

        /// <summary>
        /// Lists commissions for a class that are in force on objDate, with the pupil and scheme
        /// item as optional filters.
        /// </summary>
        public static List<EmployeeCommission> SelectEmployeeCommission(long pupilClassId, long schemeItemId,
                                                                        long pupilId, DateTime objDate,
                                                                        IDbTransaction transaction = null)
        {
            List<Object> lstParameters = new List<object>();
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append(" SELECT * FROM EMPLOYEE_COMMISSION ");
            sbCommand.Append("WHERE  PUPIL_CLASS_ID = ? ");
            lstParameters.Add(pupilClassId);

            // A pupilId of zero or below leaves out the pupil condition entirely; the overload
            // below passes -1 to do this.
            if(pupilId > 0 )
            {
                sbCommand.Append(" AND PUPIL_ID = ? ");
                lstParameters.Add(pupilId);
            }

            // A schemeItemId of zero or below likewise leaves out the scheme item condition.
            if(schemeItemId > 0)
            {
                sbCommand.Append(" AND SCHEME_ITEM_ID = ? ");
                lstParameters.Add(schemeItemId);
            }

            // The range test is inclusive at both ends: a record starting or ending on objDate
            // still matches.
            sbCommand.Append(" AND START_DATE <= ? AND END_DATE >= ? ");
            lstParameters.Add(objDate);
            // objDate is added twice because the clause has two placeholders, one for START_DATE
            // and one for END_DATE.
            lstParameters.Add(objDate);
            sbCommand.Append(" order  by END_DATE desc ");

            // SelectInternalList uses the transaction, which may be null because that is the
            // default argument.
            return DataObject.SelectInternalList<EmployeeCommission>(transaction, sbCommand.ToString(),
                                                                     lstParameters.ToArray());
        }

        /// <summary>
        /// Lists commissions not linked to the scheme of their own pupil that end on or after
        /// objDate; pupilId defaults to -1, meaning all pupils.
        /// </summary>
        public static List<EmployeeCommission> SelectEmployeeCommissionWithoutScheme(DateTime objDate, long pupilId = -1,
                                                                                     IDbTransaction transaction = null)
        {
            List<Object> lstParameters = new List<object>();
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append(" SELECT * FROM EMPLOYEE_COMMISSION ec ");
            // The subquery is correlated through ec.pupil_id and collects the ids of commissions
            // whose scheme item belongs to a scheme the pupil is enrolled in, where
            // rel_pupil_class ties the same pupil, class and scheme item; NOT IN keeps every other
            // commission.
            sbCommand.Append(@" WHERE  ec.id not in
                          (SELECT ec1.id 
                                from scheme_item si
                                        inner join scheme s on s.id=si.scheme_id
                                        inner join rel_pupil_scheme rps on rps.scheme_id=s.id
                                        inner join rel_pupil_class rpc on rpc.scheme_item_id=si.id
                                        inner join EMPLOYEE_COMMISSION ec1 on (ec1.scheme_item_id=si.id
                                                and rpc.pupil_class_id=ec1.pupil_class_id and ec1.pupil_id=rpc.pupil_id)
                                where rps.pupil_id= ec.pupil_id
                    ) ");
            // Only END_DATE is checked, so commissions that have not yet started are included as
            // well.
            sbCommand.Append(" AND ec.END_DATE >= ? ");
            lstParameters.Add(objDate);

            // The pupil condition is appended after the date condition, which keeps the order of
            // the parameter list the same as the order of the placeholders.
            if (pupilId > 0)
            {
                sbCommand.Append(" AND ec.pupil_id = ? ");
                lstParameters.Add(pupilId);
            }
            sbCommand.Append(" order  by END_DATE desc ");

            return DataObject.SelectInternalList<EmployeeCommission>(transaction, sbCommand.ToString(),
                                                                     lstParameters.ToArray());
        }

        /// <summary>
        /// Passes -1 for both scheme item and pupil so both optional filters are skipped, and runs
        /// with no transaction.
        /// </summary>
        public static List<EmployeeCommission> SelectEmployeeCommission(long pupilClassId, DateTime objDate)
        {
            return SelectEmployeeCommission(pupilClassId, -1, -1, objDate);
        }

        /// <summary>
        /// Loads the open-ended commission for a class, meaning the one whose END_DATE is the
        /// DateTime.MaxValue marker.
        /// </summary>
        public static EmployeeCommission SelectFirstByPupilClass(long pupilClassId)
        {
            List<Object> lstParameters = new List<object>();
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append(" SELECT * FROM EMPLOYEE_COMMISSION ");
            sbCommand.Append(" WHERE PUPIL_CLASS_ID = ? ");
            lstParameters.Add(pupilClassId);
            // The equality match works only if open-ended rows were saved with exactly
            // DateTime.MaxValue.
            sbCommand.Append(" AND END_DATE = ? ");
            lstParameters.Add(DateTime.MaxValue);

            DataObject objOut = new EmployeeCommission().SelectInternal(sbCommand.ToString(), lstParameters.ToArray());
            return (EmployeeCommission)objOut;
        }

        /// <summary>
        /// Runs the same open-ended query as SelectFirstByPupilClass but returns every matching row
        /// as a list.
        /// </summary>
        public static List<EmployeeCommission> CloseAllByChangeDataPupilClass(long pupilClassId)
        {
            List<Object> lstParameters = new List<object>();
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append(" SELECT * FROM EMPLOYEE_COMMISSION ");
            sbCommand.Append(" WHERE PUPIL_CLASS_ID = ? ");
            lstParameters.Add(pupilClassId);
            sbCommand.Append(" AND END_DATE = ? ");
            lstParameters.Add(DateTime.MaxValue);

            return
                new EmployeeCommission().SelectInternal(new List<EmployeeCommission>(), sbCommand.ToString(),
                                                        lstParameters.ToArray()) as List<EmployeeCommission>;
        }

        /// <summary>
        /// The output of SQLFormat.Limit and then SQLFormat.OffSet is placed between SELECT and the
        /// column list, in that order.
        /// </summary>
        public static List<EmployeeCommission> SelectLimited(int offset, int limit)
        {
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append("SELECT ");
            sbCommand.Append(SQLFormat.Limit(limit));
            sbCommand.Append(SQLFormat.OffSet(offset));
            // No ORDER BY is given, so which rows fall on a given page depends on the database.
            sbCommand.Append("* FROM EMPLOYEE_COMMISSION");
            return new EmployeeCommission().SelectInternal(new List<EmployeeCommission>(), sbCommand.ToString(), new object[] { }) as List<EmployeeCommission>;

        }

        /// <summary>
        /// Combines the paging fragments of SelectLimited with the SuperLike filter used by
        /// GetCount(string, string).
        /// </summary>
        public static List<EmployeeCommission> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {

            StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append("SELECT ");
            // A space is added before the limit fragment here, unlike in SelectLimited.
            sbCommand.Append(" ").Append(SQLFormat.Limit(limit));
            sbCommand.Append(SQLFormat.OffSet(offset));
            sbCommand.Append("* FROM EMPLOYEE_COMMISSION WHERE ");
            sbCommand.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            return new EmployeeCommission().SelectInternal(new List<EmployeeCommission>(), sbCommand.ToString(), new object[] { }) as List<EmployeeCommission>;

        }

        /// <summary>
        /// SelectAll
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<EmployeeCommission> SelectAll()
        {
            // Loads the whole table with no filter or ordering; the DataObjectMethod attributes
            // mark these static methods for data-source binding.
            return new EmployeeCommission().SelectInternal(new List<EmployeeCommission>(), "select * from EMPLOYEE_COMMISSION", new object[] { }) as List<EmployeeCommission>;
        }

        /// <summary>
        /// Insert
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static EmployeeCommission Insert(EmployeeCommission e)
        {
            // A thin wrapper over the instance Insert, cast back to the concrete type for binding
            // controls.
            return (EmployeeCommission)e.Insert();
        }

        /// <summary>
        /// Update
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static EmployeeCommission Update(EmployeeCommission e)
        {        
            // Saves the record through the instance Update, which identifies the row by the
            // primary key fields above.
            return (EmployeeCommission)e.Update();
        }

        /// <summary>
        /// Delete
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(EmployeeCommission e)
        {
            // Deletes the record through the instance method, again keyed by id.
            e.Delete();
        }

        /// <summary>
        /// Deletes the commissions for one pupil, class and scheme item that start on or after
        /// objDate, with no transaction.
        /// </summary>
        internal static void RemoveAll(long pupilClassId, long schemeItemId, long pupilId, DateTime objDate)
        {
            string sql =
               "DELETE FROM EMPLOYEE_COMMISSION WHERE START_DATE >= ? AND PUPIL_CLASS_ID=? AND PUPIL_ID=? AND SCHEME_ITEM_ID=?";
            // The array order (date, class, pupil, scheme item) follows the placeholders, not the
            // order of the method parameters.
            DataObjectRow.ExecuteNonQuery(sql, new object[] { objDate, pupilClassId, pupilId, schemeItemId });
        }

        /// <summary>
        /// Same as the overload above but for every scheme item of the pupil in the class, with an
        /// optional transaction.
        /// </summary>
        internal static void RemoveAll(long pupilClassId, long pupilId, DateTime objDate, IDbTransaction transaction = null)
        {
            string sql =
                "DELETE FROM EMPLOYEE_COMMISSION WHERE START_DATE >= ? AND PUPIL_CLASS_ID=? AND PUPIL_ID=? ";

            DataObjectRow.ExecuteNonQuery(sql, transaction, new object[] { objDate, pupilClassId, pupilId });
        }
        /// <summary>
        /// Deletes only records lying wholly inside the range: START_DATE on or after startDate and
        /// END_DATE on or before endDate; an open-ended record is removed only when endDate is
        /// DateTime.MaxValue.
        /// </summary>
        internal static void RemoveAll(long pupilClassId, long schemeItemId, long pupilId, DateTime startDate, DateTime endDate, IDbTransaction transaction = null)
        {
            string sql =
               "DELETE FROM EMPLOYEE_COMMISSION WHERE START_DATE >= ? AND END_DATE <= ? AND PUPIL_CLASS_ID=? AND PUPIL_ID=? AND SCHEME_ITEM_ID=?";

            // Values are listed as startDate, endDate, class, pupil and scheme item to match the
            // five placeholders in order.
            DataObjectRow.ExecuteNonQuery(sql, transaction, new object[] { startDate, endDate, pupilClassId, pupilId, schemeItemId });
        }

        #endregion
    }
}
