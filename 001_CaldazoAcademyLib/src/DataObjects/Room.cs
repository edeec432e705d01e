/*
 * Maps the ROOM table's ID and DESCRIPTION columns onto a data object and supplies static queries
 * for listing, counting, paging and searching rooms. Instances read and write columns through the
 * base indexer. Insert, Update and Delete are routed through overrides that also empty a shared
 * page-count cache. GetPagesCount fills that cache, keyed by its arguments, so repeated paging
 * requests skip the COUNT query until the next write. The static Insert, Update and Delete
 * wrappers call the instance overrides, so they clear the cache too.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

#endregion

namespace Caldazo.Academy.Lib.DataObjects {

    /// <summary>
    /// The DataObject attribute lets data-source tools such as ObjectDataSource list this type, and
    /// the methods tagged with DataObjectMethod below are offered to them as select, insert, update
    /// and delete operations.
    /// </summary>
    [DataObject]
    public class Room : DataObject{

        #region Construtores

        public Room()
            : base("ROOM") {
        }

        /// <summary>
        /// Loads the room with the given id into this instance by passing the SELECT to the base
        /// SelectInternal; because the id is a long, it is embedded as plain digits.
        /// </summary>
        public Room(long lngID)
            : this() {
            string strCommand = string.Format("SELECT * FROM ROOM WHERE id={0}", lngID);
            SelectInternal(strCommand);
        }

        #endregion

        [DataObjectField(true)]
        public long Id {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Description {
            // A NULL description reads as an empty string rather than DBNull, so callers can use
            // the result as text directly.
            get { return this["DESCRIPTION"] == DBNull.Value ? "" : this["DESCRIPTION"].ToString(); }
            set { this["DESCRIPTION"] = GetStringDefaultFormat(value); }
        }

        public override DataObject CreateNew() {
            return new Room();
        }

        #region Campos de controle

        /// <summary>
        /// Both this list and the primary key list name only ID, so the key column is also the one
        /// column marked read-only.
        /// </summary>
        protected override string[] ReadOnlyFields {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields {
            get {
                return new string[] { "ID" };
            }
        }

        #endregion

        #region Métodos estáticos

        /// <summary>
        /// SyncObject guards GetPagesCountCache, which is static and so shared by every thread and
        /// every Room; each read, write and clear of the dictionary takes this lock.
        /// </summary>
        private static readonly object SyncObject = new object();
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        [DataObjectMethod(DataObjectMethodType.Select)]
        static public DataSet SelectToGridView(string strFind) {
            StringBuilder strCommand = new StringBuilder();
            string[] strFields = {"DESCRIPTION"};

            strCommand.Append(" SELECT * ");
            strCommand.Append(" FROM ");
            strCommand.Append(" ROOM ");
            // SuperLike builds the search condition over DESCRIPTION from strFind, with the AND
            // and OR values passed as its joining logic.
            strCommand.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(strCommand.ToString());
        }

        /// <summary>
        /// Results are cached per rows-per-page, find text and third argument until a room is
        /// inserted, updated or deleted through this class.
        /// </summary>
        static public int GetPagesCount(int rowsPerPage, string find, string strProductType) {
            // For example, 20 rows per page, find "lab" and third argument "x" give the key
            // "20_lab_x"; a later call with the same three values returns the stored page count
            // without touching the database.
            string strCacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            lock (SyncObject) {
                if (GetPagesCountCache.ContainsKey(strCacheKey)) {
                    return GetPagesCountCache[strCacheKey];
                }
            }
            // The count query runs outside the lock, so two threads missing the same key may both
            // query; the later write simply replaces the earlier entry.
            var objDataObject = new Room();
            StringBuilder strCommand = new StringBuilder();
            string[] strFields = {"DESCRIPTION"};

            strCommand.Append(" SELECT ");
            strCommand.Append(" COUNT(ROOM.ID)");
            strCommand.Append(" FROM ");
            strCommand.Append(" ROOM ");
            strCommand.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            string strSQL = strCommand.ToString();
            var nCount = Convert.ToInt32(objDataObject.InternalExecuteScalar(strSQL));
            // DataObjectUtils turns the row count and rowsPerPage into a page count, which is cast
            // to int before it is cached and returned.
            var nPageCount = (int)DataObjectUtils.CalculatePagesCount(nCount, rowsPerPage);
            lock (SyncObject) {
                GetPagesCountCache[strCacheKey] = nPageCount;
            }
            return nPageCount;
        }

        static public DataRow SelectRow(DataRow objOldDataRow) {
            // Re-reads the current database row for the ID held in an older DataRow; the row must
            // still exist, because with no match Rows[0] throws.
            string strCommand = string.Format("SELECT * FROM ROOM WHERE id={0}", objOldDataRow["ID"]);
            DataSet objDataSet = DataObjectRow.DataSource(strCommand);
            return objDataSet.Tables[0].Rows[0];
        }

        static public int GetCount() {
            var objDataObject = new Room();
            object objScalar = objDataObject.InternalExecuteScalar("SELECT COUNT(ID) FROM ROOM");
            return Convert.ToInt32(objScalar);
        }

        static public int GetCount(string strField, string strFindExpression) {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append("SELECT COUNT(ID) FROM ROOM WHERE ");
            strCommand.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var objDataObject = new Room();
            object objScalar = objDataObject.InternalExecuteScalar(strCommand.ToString());
            return Convert.ToInt32(objScalar);
        }

        static public List<Room> SelectLimited(int offset, int limit) {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append("SELECT ");
            // The limit and offset fragments are appended between SELECT and the column list, so
            // their position in the command depends on this order of appends.
            strCommand.Append(SQLFormat.Limit(limit));
            strCommand.Append(SQLFormat.OffSet(offset));
            strCommand.Append("* FROM ROOM");
            return new Room().SelectInternal(new List<Room>(), strCommand.ToString()) as List<Room>;
        }

        static public List<Room> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append("SELECT ");
            strCommand.Append(" ").Append(SQLFormat.Limit(limit));
            strCommand.Append(SQLFormat.OffSet(offset));
            strCommand.Append("* FROM ROOM WHERE ");
            strCommand.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Room().SelectInternal(new List<Room>(), strCommand.ToString()) as List<Room>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        static public List<Room> SelectAll() {
            return new Room().SelectInternal(new List<Room>(), "SELECT R.* FROM ROOM R ORDER BY R.DESCRIPTION;  ") as List<Room>;
        }

        /// <summary>
        ///  Buscar as salas a partir de Atividade.
        /// </summary>
        /// <param name="activityId">id da atividade.</param>
        /// <returns>lista de salas.</returns>
        static public List<Room> GetFromActivityId(long activityId) {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append("SELECT R.* FROM ROOM R ");
            // The single ? placeholder is bound to Constants.Status.Enable, which SelectInternal
            // receives as its extra argument, so only rooms with an enabled pupil class are
            // returned.
            strCommand.Append("WHERE R.ID IN (SELECT PC.ROOM_ID FROM PUPIL_CLASS PC WHERE pc.status=? and  PC.ROOM_ID = R.ID) ");
            // An activityId of 0 skips the activity filter. Any other value, such as 7, keeps
            // rooms whose description matches a room used by a pupil class of activity 7, so other
            // rooms with the same description are included as well.
            if(activityId != 0) {
                strCommand.Append("AND R.DESCRIPTION IN ");
                strCommand.AppendFormat("(SELECT DISTINCT R.DESCRIPTION FROM ROOM R INNER JOIN PUPIL_CLASS PC ON (PC.ROOM_ID=R.ID) WHERE PC.ACTIVITY_ID={0})", activityId);
            }
            return new Room().SelectInternal(new List<Room>(), strCommand.ToString(), Constants.Status.Enable) as List<Room>;
        }
        
        [DataObjectMethod(DataObjectMethodType.Select)]
        static public List<Room> SelectAll(long roomId) {
            // The id is formatted with the invariant culture, and the result is a list that holds
            // at most one room when ID is unique.
            return new Room().SelectInternal(new List<Room>(), "SELECT * FROM ROOM WHERE ID="+roomId.ToString(CultureInfo.InvariantCulture)) as List<Room>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        static public Room Insert(Room t) {
            // These static wrappers exist for data-source binding and delegate to the instance
            // overrides, so each of them also clears the page-count cache.
            return t.Insert() as Room;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        static public Room Update(Room t) {
            return t.Update() as Room;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        static public void Delete(Room t) {
            t.Delete();
        }

        public override DataObject Insert() {
            var result = base.Insert();
            // The cache is cleared only after the base write returns; if the base call throws, the
            // cached page counts are kept.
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

        static public DataObjectRow Select(long lngAccordId) {
            StringBuilder strCommand = new StringBuilder();

            strCommand.Append(" SELECT ");
            strCommand.Append(" *");
            strCommand.Append(" FROM");
            strCommand.Append(" ROOM");
            // The parameter is matched against the ROOM id column, and SelectSingle returns the
            // one matching row as a DataObjectRow.
            strCommand.Append(" WHERE id = ").Append(lngAccordId);

            DataObjectRow objDataObjectRow = null;
            try {
                objDataObjectRow = DataObjectRow.SelectSingle(strCommand.ToString());
            } catch (Exception ex) {
                throw ex;
            }
            return objDataObjectRow;
        }
        
        static public Room GetByDescription(string description) {
            var obj = new Room();
            StringBuilder strCommand = new StringBuilder();
            // The description is matched with SQLFormat.Like against r.DESCRIPTION, and the result
            // is loaded into a new Room that is always returned to the caller.
            strCommand.Append("SELECT * FROM ROOM R WHERE ").Append(SQLFormat.Like("r.DESCRIPTION", description, false, false));
            obj.SelectInternal(strCommand.ToString());
            return obj;
        }
        #endregion

    }
}
