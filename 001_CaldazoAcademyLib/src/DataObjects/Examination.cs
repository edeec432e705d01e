/*
 * Maps the EXAMINATION table to an Examination object and offers static queries to look up,
 * search, count, page and bind rows. Instances read and write columns through the base indexer.
 * Static helpers build SQL text, run it through a throwaway Examination or through DataObjectRow,
 * and return lists, DataSets or scalars. A static page-count cache, guarded by SyncObject, is
 * filled by GetPagesCount and emptied by the Insert, Update and Delete overrides, so those
 * overrides must keep clearing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute and the DataObjectMethod attributes below let design-time data
    /// source tools find this class and its select, insert, update and delete methods.
    /// </summary>
    [DataObject]
    public class Examination : DataObject
    {
        public Examination() : base("EXAMINATION", null)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor so the table is set before SelectInternal loads
        /// the row whose id matches lngId.
        /// </summary>
        public Examination(long lngId) : this()
        {
            var strSql = string.Format("SELECT * FROM EXAMINATION WHERE id={0}", lngId);
            SelectInternal(strSql);
        }

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Name
        {
            get
            {
                // A NULL NAME column reads as an empty string; any other value is cast to string,
                // so a non-string value throws InvalidCastException.
                if (this["NAME"] == DBNull.Value)
                {
                    return "";
                }
                return (string) this["NAME"];
            }
            set { this["NAME"] = value; }
        }

        /// <summary>
        /// Returns an empty instance bound to EXAMINATION with no row loaded.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Examination();
        }

        protected override string[] ReadOnlyFields => new[] {"ID"};

        protected override string[] PrimaryKeyFields => new[] {"ID"};

        private static readonly Object SyncObject = new Object();
        /// <summary>
        /// Page counts are cached per rowsPerPage, search text and product type until a row is
        /// inserted, updated or deleted through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        /// <summary>
        /// Searches only the NAME column for a data-bound grid; SuperLike turns strFind into the
        /// condition and joins its parts with AND.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            var sbSql = new StringBuilder();
            var searchFields = new[] { "NAME" };
            sbSql.Append(" SELECT * ");
            sbSql.Append(" FROM ");
            sbSql.Append(" EXAMINATION ");
            sbSql.Append(" WHERE ").Append(SQLFormat.SuperLike(searchFields, strFind, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(sbSql.ToString());
        }

        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // For example, rowsPerPage 10, find "math" and product type "A" give the key
            // "10_math_A", and a null find gives "10__A".
            string cacheKey = $"{rowsPerPage}_{find}_{strProductType}";
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(cacheKey))
                {
                    return GetPagesCountCache[cacheKey];
                }
            }
            // The lock is released before the query runs, so two callers missing the same key may
            // both count, and the later write to the cache stands.
            var doc = new Examination();
            var sbSql = new StringBuilder();
            string[] searchFields = { "NAME" };

            sbSql.Append(" SELECT ");
            sbSql.Append(" COUNT(EXA.ID)");
            sbSql.Append(" FROM ");
            sbSql.Append(" EXAMINATION EXA ");
            sbSql.Append(" WHERE ").Append(SQLFormat.SuperLike(searchFields, find, SQLFormat.EnumSQLLogic.AND));

            var strSql = sbSql.ToString();
            // DataObjectUtils turns the row count into a page count, which is cast to int before
            // it is cached.
            int count = Convert.ToInt32(doc.InternalExecuteScalar(strSql));
            int result = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);
            lock (SyncObject) GetPagesCountCache[cacheKey] = result;
            return result;
        }
        /// <summary>
        /// Re-reads the row whose id matches the given row; Rows[0] throws IndexOutOfRangeException
        /// when no row has that id.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {

            var strSql = string.Format("SELECT * FROM EXAMINATION WHERE id={0}", objOldDataRow["id"]);
            var objDataSet = DataObjectRow.DataSource(strSql);
            return objDataSet.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            var doc = new Examination();
            object oItem = doc.InternalExecuteScalar("SELECT COUNT(ID) FROM EXAMINATION");
            return Convert.ToInt32(oItem);
        }

        /// <summary>
        /// Unlike the grid search, this uses the single-field SuperLike overload on strField.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT COUNT(ID) FROM EXAMINATION WHERE ");
            sbSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var doc = new Examination();
            object oItem = doc.InternalExecuteScalar(sbSql.ToString());
            return Convert.ToInt32(oItem);
        }

        public static List<Examination> SelectLimited(int offset, int limit)
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT ");
            // The Limit text and then the OffSet text go between SELECT and the column list; their
            // exact syntax comes from SQLFormat.
            sbSql.Append(SQLFormat.Limit(limit));
            sbSql.Append(SQLFormat.OffSet(offset));
            sbSql.Append("* FROM EXAMINATION");
            var doc = new Examination();

            return doc.SelectInternal(new List<Examination>(), sbSql.ToString()) as List<Examination>;
        }

        public static bool IsRelationActivityInsertable()
        {
            // The LEFT JOIN keeps every examination, and RPE.ID is null only where no
            // REL_ACTIVITY_EXAMINATION row points at it, so the method returns true when at least
            // one examination has no activity link yet.
            var sbSql = "SELECT E.* FROM (EXAMINATION E LEFT JOIN REL_ACTIVITY_EXAMINATION RPE ON (RPE.EXAMINATION_ID=E.ID)) WHERE (RPE.ID is null)";
            var doc = new Examination();
            var examinations = doc.SelectInternal(new List<Examination>(), sbSql.ToString()) as List<Examination>;
            if (examinations.Count > 0)
            {
                return true;
            }
            return false;
        }
        public static List<Examination> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT ");
            sbSql.Append(" ").Append(SQLFormat.Limit(limit));
            sbSql.Append(SQLFormat.OffSet(offset));
            sbSql.Append("* FROM EXAMINATION WHERE ");
            sbSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var doc = new Examination();

            return doc.SelectInternal(new List<Examination>(), sbSql.ToString()) as List<Examination>;
        }

        public static List<Examination> SelectAll()
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT * FROM EXAMINATION  ");
            var doc = new Examination();

            return doc.SelectInternal(new List<Examination>(), sbSql.ToString()) as List<Examination>;
        }
        /// <summary>
        /// These static wrappers call the virtual instance methods, which dispatch to the overrides
        /// below and so also clear the page-count cache.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Examination Insert(Examination a)
        {
            return (Examination)a.Insert();
        }
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Examination Update(Examination a)
        {
            return (Examination)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Examination a)
        {
            a.Delete();
        }

        public override DataObject Insert()
        {
            // The cache is cleared only after the base call returns, so an insert that throws
            // leaves the cache as it was.
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update()
        {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete()
        {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Returns the single row for lngExaminationId as a DataObjectRow rather than an
        /// Examination; any exception from SelectSingle reaches the caller.
        /// </summary>
        public static DataObjectRow Select(long lngExaminationId)
        {
            var sbSql = new StringBuilder();
            sbSql.Append(" SELECT ");
            sbSql.Append(" * ");
            sbSql.Append(" FROM ");
            sbSql.Append(" EXAMINATION ");
            sbSql.Append(" WHERE id = ").Append(lngExaminationId);

            DataObjectRow doc = null;
            try
            {
                doc = DataObjectRow.SelectSingle(sbSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return doc;
        }
    }
}
