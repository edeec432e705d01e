/*
 * Maps rows of the PERMISSION_HISTORY table (ID, employee name, status, date) to typed properties
 * that turn DBNull into fallback values. Static methods build SQL with StringBuilder and SQLFormat
 * for paged grid listing with text search, counts, page counts, single-row lookups, limited lists,
 * insert/update/delete wrappers and purging of old entries. Queries run either through
 * DataObjectRow static calls or through the instance members SelectInternal and
 * InternalExecuteScalar, which is why several static methods first create an empty
 * PermissionHistory. GetPagesCount hands its row count to DataObjectUtils.CalculatePagesCount.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data.Common;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PermissionHistory : DataObject
    {
        
        #region Construtor
        public PermissionHistory()
            : base("PERMISSION_HISTORY", null)
        {
        }

        /// <summary>
        /// Loads the row with this ID into the new instance; the id is a long, so the formatted SQL
        /// only ever contains a number there.
        /// </summary>
        public PermissionHistory(long id)
            : this()
        {
            string sql = string.Format(
                                       "SELECT * FROM PERMISSION_HISTORY WHERE ID={0}", id);
            SelectInternal(sql);
        }
        #endregion

        #region Tipados

        [DataObjectField(true)]
        public long Id
        {
            // Unlike the other getters there is no DBNull check here, so a null ID makes
            // Convert.ToInt64 throw InvalidCastException.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string EmployeeName
        {
            // A null name reads as an empty string.
            get { return this["EMPLOYEE_NAME"] != DBNull.Value ? this["EMPLOYEE_NAME"].ToString() : string.Empty; }
            set { this["EMPLOYEE_NAME"] = value; }
        }

        [DataObjectField(false)]
        public int PermissionStatus
        {
            // -1 is returned when the status column is null.
            get { return this["PERMISSION_STATUS"] != DBNull.Value ? Convert.ToInt32(this["PERMISSION_STATUS"]) : -1; }
            set { this["PERMISSION_STATUS"] = value; }
        }

        [DataObjectField(false)]
        public DateTime PermissionDate
        {
            // DateTime.MinValue stands for a null date.
            get { return this["PERMISSION_DATE"] != DBNull.Value ? Convert.ToDateTime(this["PERMISSION_DATE"]) : DateTime.MinValue; }
            set { this["PERMISSION_DATE"] = value; }
        }
        #endregion

        #region Sobrescritas do DataObject
        public override DataObject CreateNew()
        {
            return new PermissionHistory();
        }

        /// <summary>
        /// ID is both the only read-only field and the only key field; each access builds a new
        /// array.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }
        #endregion

        #region Selects

        /// <summary>
        /// The DataObjectMethod attribute exposes this method to design-time data source binding.
        /// The Limit and OffSet fragments sit right after SELECT and before the column list, so
        /// SQLFormat must produce clauses valid in that position.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind)
        {
            StringBuilder sb = new StringBuilder();
            string[] field = { "EMPLOYEE_NAME" };

            sb.Append(" SELECT ");
            sb.Append(SQLFormat.Limit(length));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append(" * ");
            sb.Append(" FROM ");
            sb.Append(" PERMISSION_HISTORY ");
            // SuperLike turns the search text into a condition on EMPLOYEE_NAME, with AND and OR
            // passed to SQLFormat to say how terms are combined.
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(field, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// Counts rows that match the same search as SelectToGridView and converts the count to
        /// pages; for example, 45 rows at 20 per page gives 3.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string productType)
        {
            PermissionHistory p = new PermissionHistory();
            StringBuilder sb = new StringBuilder();
            string[] field = { "EMPLOYEE_NAME" };

            sb.Append(" SELECT ");
            sb.Append(" COUNT(PERMISSION_HISTORY.ID)");
            sb.Append(" FROM ");
            sb.Append(" PERMISSION_HISTORY ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(field, find,SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            string sql = sb.ToString();
            // InternalExecuteScalar is an instance member, hence the empty instance created above.
            int rowCount = Convert.ToInt32(p.InternalExecuteScalar(sql));
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(rowCount, rowsPerPage);

            return pagesCount;
        }

        /// <summary>
        /// Re-reads the current database row for the ID held in oldDataRow, passed as a parameter.
        /// If no row matches, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public static DataRow SelectRow(DataRow oldDataRow)
        {
            string sql = "SELECT * FROM PERMISSION_HISTORY WHERE ID=?";
            DataSet ds = DataObjectRow.DataSource(sql, oldDataRow["ID"]);

            return ds.Tables[0].Rows[0];
        }
        #endregion

        #region contagem
        public static int GetCount()
        {
            PermissionHistory pupil = new PermissionHistory();
            // Counts every row with no filter.
            object countObject = pupil.InternalExecuteScalar("SELECT COUNT(ID) FROM PERMISSION_HISTORY");

            return Convert.ToInt32(countObject);
        }

        /// <summary>
        /// Variant of the count that searches a single caller-named field.
        /// </summary>
        public static int GetCount(string field, string findExpression)
        {
            PermissionHistory pupil = new PermissionHistory();

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM PERMISSION_HISTORY WHERE ");
            sb.Append(SQLFormat.SuperLike(field, findExpression));

            object countObject = pupil.InternalExecuteScalar(sb.ToString());

            return Convert.ToInt32(countObject);
        }
        #endregion

        #region Seleção limitada
        /// <summary>
        /// Returns one page of rows with no filter. The limit and offset go into the SQL the same
        /// way as in SelectToGridView.
        /// </summary>
        public static List<PermissionHistory> SelectLimited(int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM PERMISSION_HISTORY");

            return new PermissionHistory().SelectInternal(new List<PermissionHistory>(), sb.ToString()) as List<PermissionHistory>;
        }
        #endregion

        #region Seleção where
        /// <summary>
        /// Same paging as SelectLimited, filtered by a search on the one named field.
        /// </summary>
        public static List<PermissionHistory> SelectWhere(string field, string findExpression, int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM PERMISSION_HISTORY WHERE ");
            sb.Append(SQLFormat.SuperLike(field, findExpression));

            return new PermissionHistory().SelectInternal(new List<PermissionHistory>(), sb.ToString()) as List<PermissionHistory>;
        }
        #endregion

        #region Functions para DataObjects


        /// <summary>
        /// Insert, Update and Delete are thin wrappers over the instance methods, tagged for data
        /// source binding; Insert and Update cast the returned DataObject back to
        /// PermissionHistory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PermissionHistory Insert(PermissionHistory a)
        {
            return (PermissionHistory)a.Insert();
        }
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static PermissionHistory Update(PermissionHistory a)
        {
            return (PermissionHistory)a.Update();
        }
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PermissionHistory a)
        {
            a.Delete();
        }
        #endregion

        /// <summary>
        /// Returns a DataObjectRow for the given ID; the numeric id is appended straight into the
        /// SQL.
        /// </summary>
        public static DataObjectRow Select(long permissionHistoryId)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append(" * ");
            sql.Append(" FROM ");
            sql.Append(" PERMISSION_HISTORY ");
            sql.Append(" WHERE ID = ").Append(permissionHistoryId);

            DataObjectRow item = DataObjectRow.SelectSingle(sql.ToString());
            
            return item;
        }

        public static List<PermissionHistory> SelectAll()
        {
            string sql =
            @"SELECT PH.* FROM PERMISSION_HISTORY PH;  ";

            return new PermissionHistory().SelectInternal(new List<PermissionHistory>(), sql) as List<PermissionHistory>;
        }

        /// <summary>
        /// Same lookup as SelectRow(DataRow), but by ID embedded in the SQL text; an unknown ID
        /// makes Rows[0] throw IndexOutOfRangeException.
        /// </summary>
        public static DataRow SelectRow(long permissionHistoryId)
        {
            string sql = string.Format("SELECT * FROM PERMISSION_HISTORY WHERE ID={0}", permissionHistoryId);
            DataSet ds = DataObjectRow.DataSource(sql);

            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Deletes entries whose permission date is strictly earlier than dateTime, passed as a
        /// parameter; internal, so only code in this assembly can purge.
        /// </summary>
        internal static void ClearOlds(DateTime dateTime)
        {
           DataObjectRow.ExecuteNonQuery("delete from permission_history where permission_date < ?",dateTime);

        }
    }
}
