/*
 * Maps rows of the schedule_config table to ScheduleConfig objects and offers static queries for
 * lists, counts, paging and lookups by activity or description. Instances read and write columns
 * through the base DataObject indexer. The static methods build SQL text and hand it to
 * SelectInternal, InternalExecuteScalar or DataObjectRow. Page counts from GetPagesCount are kept
 * in a static cache shared by every instance and thread. The Insert, Update and Delete overrides
 * empty that cache after each write, so later counts are recomputed.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects {
    [DataObject()]
    public class ScheduleConfig : DataObject {
        /// <summary>
        /// Guards every read and write of GetPagesCountCache, because a plain Dictionary must not
        /// be changed by one thread while another reads it.
        /// </summary>
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Maps a key built from rowsPerPage, the search text and the product type to a page count.
        /// It lives for the whole process and is emptied by any Insert, Update or Delete through
        /// this class.
        /// </summary>
        private static readonly Dictionary<string, int>	GetPagesCountCache = new Dictionary<string, int>();

        public ScheduleConfig() :
            base("schedule_config", null) {
        }

        /// <summary>
        /// Loads one row by id into the new instance through SelectInternal.
        /// </summary>
        public ScheduleConfig(long id) :
            this() {
            string strSql = string.Format("SELECT * FROM schedule_config WHERE ID={0}", id);
            this.SelectInternal(strSql);
        }

        #region Propriedades

        [DataObjectField(true)]
        public long Id {
            get {
                return Convert.ToInt64(base["ID"]);
            }
            set {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public string Description {
            get {
                // Returns an empty string both when the column is null and when it holds DBNull,
                // so callers never get null.
                if (this["DESCRIPTION"] == null)
                    return string.Empty;

                if (this["DESCRIPTION"] != DBNull.Value) {
                    return ((this["DESCRIPTION"])).ToString();
                } else {
                    return string.Empty;
                }
            }
            set {
                this["DESCRIPTION"] = GetStringDefaultFormat(value);
            }
        }

        public override DataObject CreateNew() {
            return new ScheduleConfig();
        }

        /// <summary>
        /// ID is listed both as read-only and as the primary key, and each get builds a new array.
        /// </summary>
        protected override string[] ReadOnlyFields {
            get {
                return new[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields {
            get {
                return new[] { "ID" };
            }
        }


        #endregion Propriedades

        #region Métodos

        /// <summary>
        /// Serves grid data sources. It matches strFind against the DESCRIPTION column through
        /// SQLFormat.SuperLike and returns the raw DataSet rather than typed objects.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind) {
            var oSb = new StringBuilder();
            string[] find = new string[] { "DESCRIPTION" };
            oSb.Append(" SELECT * ");
            oSb.Append(" FROM ");
            oSb.Append(" schedule_config ");
            oSb.Append(" WHERE ").Append(SQLFormat.SuperLike(find, strFind));
            return DataObjectRow.DataSource(oSb.ToString());
        }

        /// <summary>
        /// Re-reads the row whose ID matches the given row's ID, binding that ID to the ?
        /// placeholder. If the row no longer exists, Rows[0] throws.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {
            string strSql = "SELECT * FROM schedule_config WHERE ID=?";
            DataSet objDataSet = DataObjectRow.DataSource(strSql, objOldDataRow["ID"]);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// A new instance is created only to reach InternalExecuteScalar; it holds no data.
        /// </summary>
        public static int GetCount() {
            object executeScalar = new ScheduleConfig().InternalExecuteScalar(
                "SELECT COUNT(ID) FROM schedule_config");
            return Convert.ToInt32(executeScalar);
        }

        /// <summary>
        /// Counts rows where strField matches strFindExpression as built by SQLFormat.SuperLike.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT COUNT(ID) FROM schedule_config WHERE ");

            oSb.Append(SQLFormat.SuperLike(strField, strFindExpression));
            object executeScalar = new ScheduleConfig().InternalExecuteScalar(oSb.ToString());
            return Convert.ToInt32(executeScalar);
        }

        /// <summary>
        /// The limit and offset fragments go between SELECT and the column list, limit first. The
        /// query has no ORDER BY, so which rows land on which page is up to the database.
        /// </summary>
        public static List<ScheduleConfig> SelectLimited(int offset, int limit) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT ");
            oSb.Append(SQLFormat.Limit(limit));
            oSb.Append(SQLFormat.OffSet(offset));
            oSb.Append("* FROM schedule_config");
            return new ScheduleConfig().SelectInternal(new List<ScheduleConfig>(), oSb.ToString()) as List<ScheduleConfig>;
        }

        public static List<ScheduleConfig> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT ");
            oSb.Append(" ").Append(SQLFormat.Limit(limit));
            oSb.Append(SQLFormat.OffSet(offset));
            oSb.Append("* FROM schedule_config WHERE ");
            oSb.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new ScheduleConfig().SelectInternal(new List<ScheduleConfig>(), oSb.ToString()) as List<ScheduleConfig>;
        }

        /// <summary>
        /// These static wrappers call the instance overrides below, so writes made through them
        /// also clear the page-count cache.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ScheduleConfig Insert(ScheduleConfig obj) {
            return obj.Insert() as ScheduleConfig;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ScheduleConfig Update(ScheduleConfig obj) {
            return obj.Update() as ScheduleConfig;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ScheduleConfig obj) {
            obj.Delete();
        }

        /// <summary>
        /// The cache is cleared only after the base write returns. If the write throws, the cache
        /// is left as it was.
        /// </summary>
        public override DataObject Insert() {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update() {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete() {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Returns the single row for the id as a DataObjectRow rather than as a ScheduleConfig.
        /// </summary>
        public static DataObjectRow Select(long lngScheduleConfigId) {
            StringBuilder oSb = new StringBuilder();
            oSb.Append(" SELECT ");
            oSb.Append(" * ");
            oSb.Append(" FROM ");
            oSb.Append(" schedule_config ");
            oSb.Append(" WHERE ID=").Append(lngScheduleConfigId);

            DataObjectRow objDataObjectRow = DataObjectRow.SelectSingle(oSb.ToString());
            return objDataObjectRow;

        }

        /// <summary>
        /// Returns the cached value when the key is present. Otherwise it counts rows whose
        /// DESCRIPTION matches find and turns that total into pages with
        /// DataObjectUtils.CalculatePagesCount. For example, rowsPerPage 20, find "yoga" and
        /// strProductType "P" give the key "20_yoga_P". strProductType takes part only in the key,
        /// not in the query.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            string key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            // The lock is released before the query runs. Callers asking for the same uncached key
            // at once may each run the count, and the later store overwrites the earlier one.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                    return GetPagesCountCache[key];
            }

            ScheduleConfig dt = new ScheduleConfig();

            StringBuilder oSb = new StringBuilder();
            string[] cols = new string[] { "DESCRIPTION" };

            oSb.Append(" SELECT ");
            oSb.Append(" COUNT(CAT.ID)");
            oSb.Append(" FROM ");
            oSb.Append(" schedule_config CAT ");
            oSb.Append(" WHERE ").Append(SQLFormat.SuperLike(cols, find));

            string strSql = oSb.ToString();

            int nTotalRecords = Convert.ToInt32(dt.InternalExecuteScalar(strSql));
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(nTotalRecords, rowsPerPage);

            lock (SyncObject)
                GetPagesCountCache[key] = pagesCount;

            return pagesCount;
        }

        /// <summary>
        /// Returns every row, unfiltered and unordered.
        /// </summary>
        public static List<ScheduleConfig> SelectAll() {
            StringBuilder oSb = new StringBuilder();
            oSb.Append("SELECT CAT.* FROM schedule_config CAT");
            return new ScheduleConfig().SelectInternal(new List<ScheduleConfig>(), oSb.ToString()) as List<ScheduleConfig>;
        }

        /// <summary>
        /// Obtem uma lista de configurações de horário pela atividade selecionada (caso selectedActivityId nao seja 0)
        /// </summary>
        public static List<ScheduleConfig> GetFromActivityId(long selectedActivityId) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT CAT.* FROM schedule_config CAT ");
            // An id of 0 skips the join and returns every config. Otherwise one row comes back per
            // PRODUCT of that activity, so a config used by two such products appears twice.
            if (selectedActivityId != 0)
                oSb.AppendFormat("INNER JOIN PRODUCT PROD ON (PROD.schedule_config_ID=CAT.ID) WHERE PROD.ACTIVITY_ID={0}", selectedActivityId);
            return new ScheduleConfig().SelectInternal(new List<ScheduleConfig>(), oSb.ToString()) as List<ScheduleConfig>;
        }
               


        /// <summary>
        /// Busca por descrição
        /// </summary>
        public static List<ScheduleConfig> SelectByDescription(string strDescription) {

            // SQLFormat.Like builds the condition on description. The CRLF breaks only lay out the
            // SQL text.
            string strSql = "SELECT * \r\n" +
                          "FROM schedule_config \r\n" +
                          "WHERE " + SQLFormat.Like("description", strDescription);

            return new ScheduleConfig().SelectInternal(new List<ScheduleConfig>(), strSql) as List<ScheduleConfig>;
        }
       

        #endregion Métodos
    }
}
