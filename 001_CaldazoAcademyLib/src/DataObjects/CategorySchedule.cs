/*
 * Maps rows of the CATEGORY_SCHEDULE table to CategorySchedule objects, with each typed property
 * reading and writing a column through the base DataObject indexer. Static methods build SQL text
 * and pass it to SelectInternal on a throwaway instance, which fills a typed list, or to
 * DataObjectRow helpers that return DataSets and rows. Insert, Update and Delete forward to the
 * base class, which uses the ID key declared here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;


namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject and DataObjectMethod attributes from System.ComponentModel let design-time
    /// data source tools find this class and its select, insert, update and delete methods.
    /// </summary>
    [DataObject]
    public class CategorySchedule : DataObject
    {
        public CategorySchedule() :
            base("CATEGORY_SCHEDULE", null)
        {
        }

        /// <summary>
        /// Loads the matching row into this instance; the id is formatted into the SQL text rather
        /// than passed as a ? parameter.
        /// </summary>
        public CategorySchedule(long id)
            : this()
        {
            String vSql = String.Format("SELECT * FROM CATEGORY_SCHEDULE WHERE ID={0}", id);
            SelectInternal(vSql);
        }

        #region Fields
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long CategoryId
        {
            get { return Convert.ToInt64(this["CATEGORY_ID"]); }
            set { this["CATEGORY_ID"] = value; }
        }

        [DataObjectField(false)]
        public TimeSpan InitialTimetable
        {
            // A time of day is stored as a DateTime offset from DateTime.MinValue: 08:30 is
            // written as MinValue plus 8h30m and read back by subtracting MinValue. A null column
            // reads as TimeSpan.Zero, the same as midnight.
            get { return this["INITIAL_TIMETABLE"] != DBNull.Value ? Convert.ToDateTime(this["INITIAL_TIMETABLE"]) - DateTime.MinValue : TimeSpan.Zero; }
            // A negative TimeSpan falls below DateTime.MinValue and throws, and one of a day or
            // more moves the stored date past the first day.
            set { this["INITIAL_TIMETABLE"] = DateTime.MinValue + value; }
        }

        [DataObjectField(false)]
        public TimeSpan FinalTimetable
        {
            // Uses the same DateTime.MinValue offset as InitialTimetable.
            get { return this["FINAL_TIMETABLE"] != DBNull.Value ? Convert.ToDateTime(this["FINAL_TIMETABLE"]) - DateTime.MinValue : TimeSpan.Zero; }
            set { this["FINAL_TIMETABLE"] = DateTime.MinValue + value; }
        }

        [DataObjectField(false)]
        public int DayOfWeek
        {
            // A null column reads as 0.
            get { return this["DAY_OF_WEEK"] != DBNull.Value ? Convert.ToInt32(this["DAY_OF_WEEK"]) : 0; }
            set { this["DAY_OF_WEEK"] = value; }
        }
        
        #endregion Fields

        #region Class Methods
        /// <summary>
        /// Gives the base class a fresh instance of this type whenever it needs one.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new CategorySchedule();
        }

        /// <summary>
        /// ID is read-only and is also the sole primary key below.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new String[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new String[] {
                    "ID"
                };
            }
        }
        #endregion

        #region Data Methods
        /// <summary>
        /// Returns a DataSet of the schedules for one category, with the category id passed as a ?
        /// parameter.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long categoryId)
        {
            var vSql = new StringBuilder();
            vSql.Append(" SELECT * ");
            vSql.Append(" FROM ");
            vSql.Append(" CATEGORY_SCHEDULE ");
            vSql.Append(" WHERE CATEGORY_ID=?");

            return DataObjectRow.DataSource(vSql.ToString(), categoryId);
        }

        /// <summary>
        /// Re-reads the row with the same ID as objOldDataRow; when none matches, Rows[0] on the
        /// empty table throws.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            var vSql = "SELECT * FROM CATEGORY_SCHEDULE WHERE ID=?";
            var Ds = DataObjectRow.DataSource(vSql, objOldDataRow["ID"]);
            var dr = Ds.Tables[0].Rows[0];
            return dr;
        }

        /// <summary>
        /// COUNT(ID) skips rows whose ID is null.
        /// </summary>
        public static int GetCount()
        {
            object objResult = new CategorySchedule().InternalExecuteScalar("SELECT COUNT(ID) FROM CATEGORY_SCHEDULE");
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// The whole WHERE condition comes from SQLFormat.SuperLike, joined with OR logic.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM CATEGORY_SCHEDULE WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            object objResult = new CategorySchedule().InternalExecuteScalar(sb.ToString());
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// The limit and offset fragments sit between SELECT and the column list, so they must be
        /// valid there; with no ORDER BY, which rows fall in a page is left to the database.
        /// </summary>
        public static List<CategorySchedule> SelectLimited(int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM CATEGORY_SCHEDULE");
            return new CategorySchedule().SelectInternal(new List<CategorySchedule>(), sb.ToString()) as List<CategorySchedule>;
        }

        /// <summary>
        /// Same paging layout as SelectLimited, with the SuperLike condition as the WHERE clause.
        /// </summary>
        public static List<CategorySchedule> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM CATEGORY_SCHEDULE WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            return new CategorySchedule().SelectInternal(new List<CategorySchedule>(), sb.ToString()) as List<CategorySchedule>;
        }

        /// <summary>
        /// Insert and Update cast the DataObject returned by the base method back to
        /// CategorySchedule.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static CategorySchedule Insert(CategorySchedule categorySchedule)
        {
            return (CategorySchedule)categorySchedule.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static CategorySchedule Update(CategorySchedule categorySchedule)
        {
            return (CategorySchedule)categorySchedule.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(CategorySchedule categorySchedule)
        {
            categorySchedule.Delete();
        }

        /// <summary>
        /// Returns a general DataObjectRow rather than a CategorySchedule.
        /// </summary>
        public static DataObjectRow Select(long lngCategoryScheduleId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" * ");
            sb.Append(" FROM ");
            sb.Append(" CATEGORY_SCHEDULE ");
            sb.Append(" WHERE ID=").Append(lngCategoryScheduleId.ToString());
            DataObjectRow objDb = DataObjectRow.SelectSingle(sb.ToString());
            return objDb;
        }

        public static List<CategorySchedule> SelectAll()
        {
            var vSql = new StringBuilder();

            vSql.Append("SELECT CAT.* FROM CATEGORY_SCHEDULE CAT");

            return new CategorySchedule().SelectInternal(new List<CategorySchedule>(), vSql.ToString()) as List<CategorySchedule>;
        }

        /// <summary>
        /// Like SelectAll, filtered by CATEGORY_ID passed as a ? parameter.
        /// </summary>
        public static List<CategorySchedule> SelectByCategory(long lngCategoryID)
        {
            var vSql = new StringBuilder();

            vSql.Append("SELECT CAT.* FROM CATEGORY_SCHEDULE CAT WHERE CATEGORY_ID= ? ");

            return new CategorySchedule().SelectInternal(new List<CategorySchedule>(), vSql.ToString(), lngCategoryID) as List<CategorySchedule>;
        }

        /// <summary>
        /// Finds the schedules of a product's category by joining PRODUCT on CATEGORY_ID.
        /// </summary>
        public static List<CategorySchedule> SelectByProductId(long productId)
        {
            var vSql = new StringBuilder();
                 vSql.Append(@"SELECT CS.* FROM CATEGORY_SCHEDULE CS
                            INNER JOIN PRODUCT PROD ON (PROD.CATEGORY_ID=CS.CATEGORY_ID)
                            
                            WHERE prod.ID=?");

            return new CategorySchedule().SelectInternal(new List<CategorySchedule>(), vSql.ToString(), productId) as List<CategorySchedule>;
        }

        /// <summary>
        /// Walks from a pupil through REL_PUPIL_SCHEME, SCHEME_ITEM and PRODUCT to the schedules; a
        /// schedule reached by several paths appears once per path, and SELECT * returns columns of
        /// every joined table.
        /// </summary>
        public static List<CategorySchedule> SelectByPupilIdx(long pupilId)
        { 
            var vSql = new StringBuilder();
                 vSql.Append(@"SELECT * FROM CATEGORY_SCHEDULE CS
                            INNER JOIN PRODUCT PROD ON (PROD.CATEGORY_ID=CS.CATEGORY_ID)
                            INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID)
                            INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SI.SCHEME_ID)
                            INNER JOIN PUPIL PUP ON (PUP.ID=RPS.PUPIL_ID)
                            WHERE PUP.ID=?");

            return new CategorySchedule().SelectInternal(new List<CategorySchedule>(), vSql.ToString(), pupilId) as List<CategorySchedule>;
        }
        #endregion Data Methods

    }
}
