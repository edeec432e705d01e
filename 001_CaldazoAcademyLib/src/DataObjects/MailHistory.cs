/*
 * Maps rows of the MAIL_HISTORY table onto a DataObject. PUPIL_ID, MAIL_HISTORY_TYPE and
 * HISTORY_DATE are exposed as typed properties that read and write the base indexer. Loading goes
 * through the base class: the id constructor and the list finders pass SQL text to SelectInternal,
 * and the counts call InternalExecuteScalar on a throwaway instance. The paged, filtered and
 * latest-entry queries build their SQL with StringBuilder and the SQLFormat helpers. Static
 * wrappers carry DataObjectMethod attributes so data-source designers can bind select, insert,
 * update and delete to them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;

using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class MailHistory : DataObject
    {
        public MailHistory() : base("MAIL_HISTORY") { }

        /// <summary>
        /// Starts from the empty table-bound instance and then loads the row whose ID matches, so
        /// every property below reads from that loaded row.
        /// </summary>
        public MailHistory(long id)
            : this()
        {
            string sql = string.Format("SELECT * FROM MAIL_HISTORY WHERE ID={0}", id);
            SelectInternal(sql);
        }

        #region Propriedades
        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 is applied directly with no DBNull check, so the column must hold a
            // value before this getter is read.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }


        [DataObjectField(false)]
        public long PupilId
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false)]
        public long MailHistoryType
        {
            get { return Convert.ToInt32(this["MAIL_HISTORY_TYPE"]); }
            set { this["MAIL_HISTORY_TYPE"] = value; }
        }
        [DataObjectField(false)]
        public DateTime HistoryDate
        {
            // A NULL HISTORY_DATE comes back as DateTime.MinValue instead of throwing, so callers
            // can test for MinValue to mean "no date".
            get { if (this["HISTORY_DATE"] != DBNull.Value) return Convert.ToDateTime(this["HISTORY_DATE"]); else return DateTime.MinValue; }
            set { this["HISTORY_DATE"] = value; }
        }
        #endregion

        #region Métodos Instancia

        public override DataObject CreateNew()
        {
            return new MailHistory();
        }
        /// <summary>
        /// ID is listed as read-only and as the only primary key, so the base class uses it to
        /// identify the row and leaves it out of written fields.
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

        #region Métodos Estáticos

        /// <summary>
        /// Searches only the MAIL_TO column. The WHERE text is whatever SQLFormat.SuperLike builds
        /// from that column, the search string and the AND and OR logic values, and the result is
        /// an untyped DataSet for grid binding.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strBuilder = new StringBuilder();
            string[] strFields = { "MAIL_TO" };
            strBuilder.Append(" SELECT * ");
            strBuilder.Append(" FROM ");
            strBuilder.Append(" MAIL_HISTORY ");
            strBuilder.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(strBuilder.ToString());
        }

        /// <summary>
        /// Re-reads the current database copy of a row by the "id" value of the row passed in.
        /// Rows[0] on an empty table throws, so the row must still exist.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string sql = "SELECT * FROM MAIL_HISTORY WHERE id = ?";
            DataSet orsObject = DataObjectRow.DataSource(sql, objOldDataRow["id"]);
            return orsObject.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // InternalExecuteScalar is reached through a new instance, so no row needs to be
            // loaded to get the total.
            object count = new MailHistory().InternalExecuteScalar("SELECT COUNT(ID) FROM MAIL_HISTORY");
            return Convert.ToInt32(count);
        }

        /// <summary>
        /// Counts only the rows that the SuperLike condition built for the one given field matches.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(ID) FROM MAIL_HISTORY WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));
            object count = new MailHistory().InternalExecuteScalar(strSQL.ToString());

            return Convert.ToInt32(count);
        }

        /// <summary>
        /// The limit fragment goes in first and the offset fragment second, both between SELECT and
        /// the column list. No ORDER BY is added, so which rows make up a page is left to the
        /// database.
        /// </summary>
        public static List<MailHistory> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM MAIL_HISTORY");

            // SelectInternal fills the list that is passed in. The "as" cast gives null, not an
            // exception, if something other than a List<MailHistory> comes back.
            return new MailHistory().SelectInternal(new List<MailHistory>(), strSQL.ToString()) as List<MailHistory>;
        }

        /// <summary>
        /// Same paging layout as SelectLimited, with a SuperLike filter on one field added after
        /// the table name.
        /// </summary>
        public static List<MailHistory> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM MAIL_HISTORY WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new MailHistory().SelectInternal(new List<MailHistory>(), strSQL.ToString()) as List<MailHistory>;
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<MailHistory> SelectAll()
        {
            return (new MailHistory()).SelectInternal(new List<MailHistory>(), "select * from MAIL_HISTORY") as List<MailHistory>;
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<MailHistory> SelectAll(long id)
        {
            // The id is formatted with the invariant culture so the number text in the SQL does
            // not depend on the machine's culture settings.
            return (new MailHistory()).SelectInternal(new List<MailHistory>(), "SELECT * FROM MAIL_HISTORY WHERE ID=" + id.ToString(System.Globalization.CultureInfo.InvariantCulture)) as List<MailHistory>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert, false)]
        public static MailHistory Insert(MailHistory t)
        {
            return (MailHistory)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update, false)]
        public static MailHistory Update(MailHistory t)
        {
            return (MailHistory)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete, false)]
        public static void Delete(MailHistory t)
        {
            t.Delete();
        }

        /// <summary>
        /// Returns the generic DataObjectRow from SelectSingle, not a MailHistory, for callers that
        /// only need column access.
        /// </summary>
        public static DataObjectRow Select(long mailHistoryId)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(" SELECT ");
            strBuilder.Append(" *");
            strBuilder.Append(" FROM");
            strBuilder.Append(" MAIL_HISTORY");
            strBuilder.Append(" WHERE id = ").Append(mailHistoryId);

            DataObjectRow row = DataObjectRow.SelectSingle(strBuilder.ToString());

            return row;
        }

        /// <summary>
        /// The subquery finds the latest HISTORY_DATE for the pupil and type. The outer query then
        /// returns the pupil's row with that date, and the type filter appears only in the
        /// subquery. Example: for dates d1 &lt; d2 of type 2, the row dated d2 is loaded. If the
        /// pupil has no history of that type, the subquery yields nothing, and the returned object
        /// is the fresh instance with whatever SelectInternal left in it.
        /// </summary>
        public static MailHistory GetLastHistoryFromPupilIdAndType(long pupilId, int mailHistoryType)
        {
            var mh = new MailHistory();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat(@"SELECT MH.* FROM MAIL_HISTORY MH
                WHERE MH.PUPIL_ID={0}
                AND MH.HISTORY_DATE=(SELECT MAX(MH.HISTORY_DATE)
                FROM MAIL_HISTORY MH
                WHERE MH.PUPIL_ID={0} AND MH.MAIL_HISTORY_TYPE ={1}
                GROUP BY MH.PUPIL_ID)", pupilId, mailHistoryType);

            mh.SelectInternal(strBuilder.ToString());

            return mh;
        }
        #endregion
    }
}
