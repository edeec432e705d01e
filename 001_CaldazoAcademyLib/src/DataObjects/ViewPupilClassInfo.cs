/*
 * Reads the VW_PUPIL_CLASS_INFO view, exposing activity, teacher, weekday and an info text per row
 * as a DataObject. Static helpers return grid DataSets, counts, paged or filtered lists, single
 * rows and a lookup by class schedule. Each query either formats numeric ids into the SQL text or
 * passes values through positional ? placeholders to SelectInternal or DataObjectRow.DataSource,
 * matched in the order they appear. GetFromAbsence goes through PupilAbsence and PupilClass to
 * rebuild the same schedule key that GetFromParameters receives directly.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class ViewPupilClassInfo : DataObject
    {
        /// <summary>
        /// Binds the instance to the VW_PUPIL_CLASS_INFO view; every helper below starts from this
        /// empty instance.
        /// </summary>
        public ViewPupilClassInfo()
            : base("VW_PUPIL_CLASS_INFO", null)
        {

        }

        public ViewPupilClassInfo(long lngID)
            : this()
        {
            // lngID is a long, so only digits can reach the query text.
            string sqlSelect = string.Format("SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ID={0}", lngID);
            this.SelectInternal(sqlSelect);
        }

        [DataObjectField(true, false, false)]
        public long Id
        {
            get { return System.Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long ActivityId
        {
            get { return System.Convert.ToInt64(this["ACTIVITY_ID"]); }
            set { this["ACTIVITY_ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long TeacherId
        {
            get { return System.Convert.ToInt64(this["TEACHER_ID"]); }
            set { this["TEACHER_ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public int DayOfWeek
        {
            // Kept as the plain int stored in DAY_OF_WEEK; nothing here maps it to
            // System.DayOfWeek.
            get { return System.Convert.ToInt32(this["DAY_OF_WEEK"]); }
            set { this["DAY_OF_WEEK"] = value; }
        }

        [DataObjectField(false, false, false)]
        public string Info
        {
            // A database null is returned as an empty string, so readers of Info never get null.
            get { return (this["INFO"] != System.DBNull.Value) ? this["INFO"].ToString() : string.Empty; }
            set { this["INFO"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new ViewPupilClassInfo();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Select to grid view
        /// </summary>
        /// <param name="strFind">field filter</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        static public DataSet SelectToGridView(string strFind)
        {
            StringBuilder sbldSql = new StringBuilder();
            // DESCRIPTION is both the search field and the sort key, though no property here maps
            // it.
            string[] fieldsFilter = { "DESCRIPTION" };

            sbldSql.Append(" SELECT * ");
            sbldSql.Append(" FROM ");
            sbldSql.Append(" VW_PUPIL_CLASS_INFO ");
            // The SuperLike result is the whole WHERE condition, so it must be a complete
            // predicate.
            sbldSql.Append(" WHERE ").Append(SQLFormat.SuperLike(fieldsFilter, strFind, SQLFormat.EnumSQLLogic.AND,
                SQLFormat.EnumSQLLogic.AND));
            sbldSql.Append(" ORDER BY VW_PUPIL_CLASS_INFO.DESCRIPTION ASC");

            // The statement has no placeholders, so no arguments follow the SQL.
            DataSet ds = DataObjectRow.DataSource(sbldSql.ToString());

            return ds;
        }

        /// <summary>
        /// Select row.
        /// </summary>
        /// <param name="objOldDataRow">DataRow old</param>
        /// <returns>DataRow</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSqlSelect;
            DataSet ds;
            strSqlSelect = "SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ID=?";
            // objOldDataRow must have an ID column; indexing a DataRow by a missing column name
            // throws ArgumentException.
            ds = DataObjectRow.DataSource(strSqlSelect, objOldDataRow["ID"]);
            // Returns a freshly read row rather than the row passed in; Rows[0] throws
            // IndexOutOfRangeException if no row with that ID exists.
            return ds.Tables[0].Rows[0];
        }

        static public int GetCount()
        {
            // COUNT(ID) counts rows whose ID is not null, and the scalar is converted to int.
            object t = new ViewPupilClassInfo().InternalExecuteScalar("SELECT COUNT(ID) FROM VW_PUPIL_CLASS_INFO");
            return System.Convert.ToInt32(t);
        }

        static public int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sbldSql = new StringBuilder();
            sbldSql.Append("SELECT COUNT(ID) FROM VW_PUPIL_CLASS_INFO WHERE ");
            // Uses the single-field SuperLike overload, so strField names one column to search.
            sbldSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            object t = new ViewPupilClassInfo().InternalExecuteScalar(sbldSql.ToString());
            return System.Convert.ToInt32(t);
        }
        /// <summary>
        /// select records offset limited
        /// </summary>
        /// <param name="offset">from record</param>
        /// <param name="limit">until record</param>
        /// <returns>list of records</returns>
        static public List<ViewPupilClassInfo> SelectLimited(int offset, int limit)
        {
            StringBuilder sbldSql = new StringBuilder();

            sbldSql.Append("SELECT ");
            // The limit and offset fragments sit between SELECT and the column list, limit first;
            // for SelectLimited(20, 10), SQLFormat.Limit gets 10 and SQLFormat.OffSet gets 20.
            sbldSql.Append(SQLFormat.Limit(limit));
            sbldSql.Append(SQLFormat.OffSet(offset));
            sbldSql.Append("* FROM VW_PUPIL_CLASS_INFO");
            return new ViewPupilClassInfo().SelectInternal(new List<ViewPupilClassInfo>(), sbldSql.ToString()) as List<ViewPupilClassInfo>;
        }

        static public List<ViewPupilClassInfo> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sbldSql = new StringBuilder();

            sbldSql.Append("SELECT ");
            // Same fragment order as SelectLimited, with a WHERE clause from SuperLike appended
            // after the view name.
            sbldSql.Append(" ").Append(SQLFormat.Limit(limit));
            sbldSql.Append(SQLFormat.OffSet(offset));
            sbldSql.Append("* FROM VW_PUPIL_CLASS_INFO WHERE ");
            sbldSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return new ViewPupilClassInfo().SelectInternal(new List<ViewPupilClassInfo>(), sbldSql.ToString()) as List<ViewPupilClassInfo>;
        }
        /// <summary>
        /// SelectAll.
        /// </summary>
        /// <returns>System.Collections.Generic.List<ViewPupilClassInfo></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        static public List<ViewPupilClassInfo> SelectAll()
        {
            return new ViewPupilClassInfo().SelectInternal(new System.Collections.Generic.List<ViewPupilClassInfo>(), "SELECT * FROM VW_PUPIL_CLASS_INFO") as System.Collections.Generic.List<ViewPupilClassInfo>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        static public List<ViewPupilClassInfo> SelectAll(long lngID)
        {
            // Same as SelectAll with an ID filter, but the result is still a list, so the caller
            // takes the row it needs from it.
            return new ViewPupilClassInfo().SelectInternal(new System.Collections.Generic.List<ViewPupilClassInfo>(), "SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ID=" + lngID.ToString()) as System.Collections.Generic.List<ViewPupilClassInfo>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        static public ViewPupilClassInfo Insert(ViewPupilClassInfo t)
        {
            return t.Insert() as ViewPupilClassInfo;
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="t">ViewPupilClassInfo</param>
        /// <returns>ViewPupilClassInfo</returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        static public ViewPupilClassInfo Update(ViewPupilClassInfo t)
        {
            return t.Update() as ViewPupilClassInfo;
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="t">ViewPupilClassInfo</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        static public void Delete(ViewPupilClassInfo t)
        {
            // Delegates to the instance Delete; the attribute lets data-binding designers find
            // this method.
            t.Delete();
        }
        /// <summary>
        /// Select single.
        /// </summary>
        /// <param name="lngAccordId">id</param>
        /// <returns>DataObjectRow</returns>
        public static DataObjectRow Select(long lngAccordId)
        {
            var strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append(" *");
            strSql.Append(" FROM");
            strSql.Append(" VW_PUPIL_CLASS_INFO");
            strSql.Append(" WHERE ID = ").Append(lngAccordId);

            // SelectSingle gives an untyped DataObjectRow, so callers read columns by name rather
            // than through these properties.
            DataObjectRow obj = DataObjectRow.SelectSingle(strSql.ToString());

            return obj;
        }

        public static ViewPupilClassInfo GetFromParameters(long activityId, long teacherId, int dayOfWeek, DateTime initialTimetable, DateTime finalTimetable)
        {
            // The object is returned whether or not a row matched, so callers must check what was
            // loaded.
            ViewPupilClassInfo returnObject = new ViewPupilClassInfo();
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ");
            // The three numeric keys are formatted into the text, while the two DateTime values go
            // through placeholders.
            sbSql.Append(string.Format("ACTIVITY_ID={0} AND ", activityId));
            sbSql.Append(string.Format("TEACHER_ID={0} AND ", teacherId));
            sbSql.Append(string.Format("DAY_OF_WEEK={0} AND ", dayOfWeek));
            // The two placeholders take initialTimetable and then finalTimetable, the order in
            // which they are passed to SelectInternal.
            sbSql.Append(string.Format("INITIAL_TIMETABLE=? AND "));
            sbSql.Append(string.Format("FINAL_TIMETABLE=?"));

            returnObject.SelectInternal(sbSql.ToString(), initialTimetable, finalTimetable);

            return returnObject;
        }

        public static ViewPupilClassInfo GetFromAbsence(long absenceId)
        {
            // Each constructor runs its own query, so this method makes three database reads in
            // turn: absence, class, then view row.
            PupilAbsence pupilAbsence = new PupilAbsence(absenceId);
            PupilClass pupilClass = new PupilClass(pupilAbsence.PupilClassId, null);

            ViewPupilClassInfo returnObject = new ViewPupilClassInfo();
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ");
            // The class's activity, teacher and weekday fill the same filter that
            // GetFromParameters builds from its arguments.
            sbSql.Append(string.Format("ACTIVITY_ID={0} AND ", pupilClass.ActivityId));
            sbSql.Append(string.Format("TEACHER_ID={0} AND ", pupilClass.TeacherId));
            sbSql.Append(string.Format("DAY_OF_WEEK={0} AND ", pupilClass.DayOfWeek));
            sbSql.Append(string.Format("INITIAL_TIMETABLE=? AND "));
            sbSql.Append(string.Format("FINAL_TIMETABLE=?"));

            // The class's own timetables fill the two placeholders, initial first, matching the
            // order in the text.
            returnObject.SelectInternal(sbSql.ToString(), pupilClass.InitialTimetable, pupilClass.FinalTimetable);

            return returnObject;
        }
    }
}
