/*
 * Maps the FREE_SCHEDULE table to a record with a start time, an end time and a day-of-week
 * number, and gathers static queries over it. Instances read and write columns by name through the
 * base DataObject indexer. The constructor that takes an id loads that row into the new instance.
 * Static methods build SQL text and pass it either to DataObjectRow, which returns DataSets and
 * rows, or to a throwaway instance's SelectInternal, which returns typed lists. Insert, Update and
 * Delete only forward to the base instance methods and cast the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute marks the class for design-time data-source tools, which look for
    /// the methods tagged with DataObjectMethod below.
    /// </summary>
    [DataObject]
    public class FreeSchedule : DataObject
    {
        /// <summary>
        /// Binds the instance to the FREE_SCHEDULE table name; the id constructor chains here
        /// before it loads anything.
        /// </summary>
        public FreeSchedule()
            : base("FREE_SCHEDULE")
        {

        }

        public FreeSchedule(long lngId)
            : this()
        {
            // The numeric id is formatted into the SQL text, so 7 gives WHERE ID=7; SelectInternal
            // then fills this instance from the result.
            StringBuilder objSql = new StringBuilder();
            objSql.AppendFormat("SELECT * FROM FREE_SCHEDULE WHERE ID={0}", lngId);

            this.SelectInternal(objSql.ToString());
        }

        #region Campos da Tabela

        [DataObjectField(true)]
        public long Id
        {
            // Unlike the fields below, this getter has no DBNull check, and Convert.ToInt64 throws
            // on DBNull, so ID must hold a value before it is read.
            get { return Convert.ToInt64(this ["ID"]); }
            set { this ["ID"] = value; }
        }

        [DataObjectField(false)]
        public DateTime InitialTimetable {
            // A database NULL reads as DateTime.MinValue, so callers must test for that value
            // rather than for null; the setter stores any value it is given, MinValue included.
            get { return this ["INITIAL_TIMETABLE"] != DBNull.Value ? Convert.ToDateTime(this ["INITIAL_TIMETABLE"]) : DateTime.MinValue; }
            set { this ["INITIAL_TIMETABLE"] = value; }
        }

        [DataObjectField(false)]
        public DateTime FinalTimetable
        {
            get { return this["FINAL_TIMETABLE"] != DBNull.Value ? Convert.ToDateTime(this["FINAL_TIMETABLE"]) : DateTime.MinValue; }
            set { this["FINAL_TIMETABLE"] = value; }
        }

        [DataObjectField(false)]
        public Int32 DayOfWeek
        {
            // NULL reads as -1, so a missing day can be told apart from a stored day only while no
            // stored value is -1.
            get { return this ["DAY_OF_WEEK"] != DBNull.Value ? Convert.ToInt32(this ["DAY_OF_WEEK"]) : -1; }
            set { this ["DAY_OF_WEEK"] = value; }
        }

        #endregion

        #region Métodos sobrescritos

        /// <summary>
        /// Returns a fresh, empty FreeSchedule so the base class can produce instances of this
        /// concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new FreeSchedule();
        }

        #endregion

        #region Campos somente leitura

        protected override string[] ReadOnlyFields
        {
            get
            {
                // ID is the only read-only column, and a new array is built on every read.
                return new string[] { "ID" };
            }
        }

        #endregion

        #region Campos chave primaria

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[1] { "ID" };
            }
        }

        #endregion

        #region 1ª Assinatura

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind, long levelId, string strDayOfWeek)
        {
            StringBuilder objSQL = new StringBuilder();
            objSQL.Append(" SELECT ");
            // The limit and offset fragments from SQLFormat sit between SELECT and the column
            // list, limit first and offset second, so these appends must keep their order.
            objSQL.Append(SQLFormat.Limit(length));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append(" FS.* ");
            objSQL.Append(" FROM FREE_SCHEDULE FS ");
            // Rows come back sorted by day number only, so entries that share a day have no fixed
            // order among themselves.
            objSQL.Append(" ORDER BY FS.DAY_OF_WEEK ASC ");

            DataSet objDataSet = DataObjectRow.DataSource(objSQL.ToString());

            return objDataSet;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView()
        {
            StringBuilder objSQL = new StringBuilder();
            objSQL.Append(" SELECT FS.* ");
            objSQL.Append(" FROM FREE_SCHEDULE FS ");
            objSQL.Append(" ORDER BY FS.DAY_OF_WEEK ASC ");

            DataSet objDataSet = DataObjectRow.DataSource(objSQL.ToString());

            return objDataSet;
        }
        #endregion

        #region Métodos Públicos

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads a row by the ID taken from an existing DataRow and binds it through the ?
            // placeholder; if no row matches, Rows[0] throws.
            StringBuilder objSQL = new StringBuilder();
            objSQL.Append(" SELECT FS.* FROM FREE_SCHEDULE FS WHERE FS.ID=? ");

            DataSet objDataSet = DataObjectRow.DataSource(objSQL.ToString(), objOldDataRow ["ID"]);

            return objDataSet.Tables [0].Rows [0];
        }


        public static int GetCount()
        {
            // A new instance is created only to reach InternalExecuteScalar, and Convert.ToInt32
            // turns the scalar count into an int.
            object objCount = new FreeSchedule().InternalExecuteScalar("SELECT COUNT(ID) FROM FREE_SCHEDULE");
            return Convert.ToInt32(objCount);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder objSQL = new StringBuilder();
            objSQL.Append("SELECT COUNT(ID) FROM FREE_SCHEDULE WHERE ");
            // SuperLike builds the WHERE condition from the field and the search text, joining its
            // parts with OR; SelectWhere uses the same condition, so the count and the listed rows
            // stay in step.
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            object objCount = new FreeSchedule().InternalExecuteScalar(objSQL.ToString());
            return Convert.ToInt32(objCount);
        }

        public static List<FreeSchedule> SelectLimited(int offset, int limit)
        {
            StringBuilder objSql = new StringBuilder();
            // There is no ORDER BY here, so the rows on a page follow whatever order the database
            // returns.
            objSql.Append("SELECT ");            
            objSql.Append(SQLFormat.Limit(limit));
            objSql.Append(SQLFormat.OffSet(offset));  
            objSql.Append(" * FROM FREE_SCHEDULE");
            return new FreeSchedule().SelectInternal(new List<FreeSchedule>(), objSql.ToString()) as List<FreeSchedule>;
        }

        public static List<FreeSchedule> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder objSql = new StringBuilder();
            objSql.Append("SELECT ");
            // Same layout as SelectLimited, with limit before offset, followed by the SuperLike
            // condition joined with OR.
            objSql.Append(" ").Append(SQLFormat.Limit(limit));
            objSql.Append(SQLFormat.OffSet(offset));
            objSql.Append(" * FROM FREE_SCHEDULE WHERE ");
            objSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            
            return new FreeSchedule().SelectInternal(new List<FreeSchedule>(), objSql.ToString()) as List<FreeSchedule>;
        }

        /// <summary>
        /// Each of these three wrappers forwards to the matching base instance method, and the
        /// DataObjectMethod tags let data-source controls bind to them.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static FreeSchedule Insert(FreeSchedule a)
        {
            return (FreeSchedule)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static FreeSchedule Update(FreeSchedule a)
        {
            return (FreeSchedule)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(FreeSchedule a)
        {
            a.Delete();
        }
        #endregion

        public static DataObjectRow Select(long freeScheduleId)
        {
            StringBuilder objStrBuilderSql = new StringBuilder();

            objStrBuilderSql.Append(" SELECT ");
            objStrBuilderSql.Append(" * ");
            objStrBuilderSql.Append(" FROM ");
            objStrBuilderSql.Append(" FREE_SCHEDULE ");
            // The id is appended as a number, so 12 gives WHERE ID = 12; SelectSingle returns a
            // DataObjectRow, not a FreeSchedule.
            objStrBuilderSql.Append(" WHERE ID = ").Append(freeScheduleId);
            
            DataObjectRow objDataRow = DataObjectRow.SelectSingle(objStrBuilderSql.ToString());
            
            return objDataRow;
        }

        public static List<FreeSchedule> SelectAll()
        {
            // Unlike the grid-view queries, this one has no ORDER BY.
            return new FreeSchedule().SelectInternal(new List<FreeSchedule>(), "SELECT FS.* FROM FREE_SCHEDULE FS;  ") as List<FreeSchedule>;
        }

        public static DataRow SelectRow(long freeScheduleId)
        {
            StringBuilder objSQL = new StringBuilder();
            // Works like the DataRow overload but takes the id directly and formats it into the
            // SQL; with no match, Rows[0] throws.
            objSQL.AppendFormat("SELECT * FROM FREE_SCHEDULE WHERE ID={0}", freeScheduleId);

            DataSet objDataSet = DataObjectRow.DataSource(objSQL.ToString());

            return objDataSet.Tables [0].Rows [0];
        }
    }
}
