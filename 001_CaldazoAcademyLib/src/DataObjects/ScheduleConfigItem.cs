/*
 * Maps rows of schedule_config_item to ScheduleConfigItem objects; each row belongs to a
 * schedule_config through schedule_config_ID. Each item holds a start time, an end time and a
 * day-of-week number. The times are TimeSpans stored as DateTime values offset from
 * DateTime.MinValue. Static methods build SQL for SelectInternal, InternalExecuteScalar or
 * DataObjectRow. Several of them join PRODUCT, SCHEME_ITEM and REL_PUPIL_SCHEME to find the items
 * reachable from a product or a pupil. Unlike ScheduleConfig, this class keeps no cache, so writes
 * go straight to the base DataObject methods.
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
    public class ScheduleConfigItem : DataObject {

        public ScheduleConfigItem() :
            base("schedule_config_item", null) {
        }

        /// <summary>
        /// Loads one row by id into the new instance through SelectInternal.
        /// </summary>
        public ScheduleConfigItem(long id) :
            this() {
            string strSql = string.Format("SELECT * FROM schedule_config_item WHERE ID={0}", id);
            this.SelectInternal(strSql);
        }

        #region Propriedades

        [DataObjectField(true)]
        public long Id {
            get {
                // Convert.ToInt64 turns a null value into 0, while a DBNull value makes it throw.
                return Convert.ToInt64(base["ID"]);
            }
            set {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long ScheduleConfigId {
            get {
                // Same conversion as Id: null reads as 0 and DBNull throws, so a row must carry
                // its parent config id before this is read.
                return Convert.ToInt64(this["schedule_config_ID"]);
            }
            set {
                this["schedule_config_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public TimeSpan InitialTimetable {
            get {
                // A time of day is stored as DateTime.MinValue plus the span. For example, 08:30
                // is written as 0001-01-01 08:30:00 and read back by subtracting MinValue. A
                // DBNull column reads as TimeSpan.Zero, which cannot be told apart from a stored
                // midnight.
                if (base["INITIAL_TIMETABLE"] != DBNull.Value) {
                    return (Convert.ToDateTime(base["INITIAL_TIMETABLE"]) - DateTime.MinValue);
                } else {
                    return TimeSpan.Zero;
                }
            }
            set {
                // A span of a day or more lands on a later date and still reads back whole, for
                // example 1.02:00 becomes 0001-01-02 02:00. A negative span throws, because it
                // would fall before MinValue.
                base["INITIAL_TIMETABLE"] = (DateTime.MinValue + value);
            }
        }

        [DataObjectField(false)]
        public TimeSpan FinalTimetable {
            get {
                if (base["FINAL_TIMETABLE"] != DBNull.Value) {
                    // Same encoding as InitialTimetable: DBNull reads as zero, and otherwise the
                    // value is the offset from DateTime.MinValue.
                    return (Convert.ToDateTime(base["FINAL_TIMETABLE"]) - DateTime.MinValue);
                } else {
                    return TimeSpan.Zero;
                }
            }
            set {
                base["FINAL_TIMETABLE"] = (DateTime.MinValue + value);
            }
        }

        [DataObjectField(false)]
        public int DayOfWeek
        {
            get
            {
                // DBNull reads as 0, the same value a stored 0 gives. No range check is applied in
                // either direction.
                if (base["DAY_OF_WEEK"] != DBNull.Value)
                {
                    return Convert.ToInt32(base["DAY_OF_WEEK"]);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                base["DAY_OF_WEEK"] = value;
            }
        }
        public override DataObject CreateNew() {
            return new ScheduleConfigItem();
        }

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
        /// Returns every item of the given config as a DataSet, with schedule_configId bound to the
        /// ? placeholder.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long schedule_configId) {
            var oSb = new StringBuilder();
            oSb.Append(" SELECT * ");
            oSb.Append(" FROM ");
            oSb.Append(" schedule_config_item ");
            oSb.Append(" WHERE schedule_config_ID=?");
            return DataObjectRow.DataSource(oSb.ToString(), schedule_configId);
        }

        /// <summary>
        /// Re-reads the row by the old row's ID. Rows[0] throws if that row has since been deleted.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {
            string strSql = "SELECT * FROM schedule_config_item WHERE ID=?";
            DataSet objDataSet = DataObjectRow.DataSource(strSql, objOldDataRow["ID"]);
            return objDataSet.Tables[0].Rows[0];
        }

        public static int GetCount() {
            object executeScalar = new ScheduleConfigItem().InternalExecuteScalar(
                "SELECT COUNT(ID) FROM schedule_config_item");
            return Convert.ToInt32(executeScalar);
        }

        /// <summary>
        /// Counts rows where strField matches strFindExpression as built by SQLFormat.SuperLike.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT COUNT(ID) FROM schedule_config_item WHERE ");

            oSb.Append(SQLFormat.SuperLike(strField, strFindExpression));
            object executeScalar = new ScheduleConfigItem().InternalExecuteScalar(oSb.ToString());
            return Convert.ToInt32(executeScalar);
        }

        /// <summary>
        /// The limit and offset fragments are placed ahead of the column list, and there is no
        /// ORDER BY to fix row order across pages.
        /// </summary>
        public static List<ScheduleConfigItem> SelectLimited(int offset, int limit) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT ");
            oSb.Append(SQLFormat.Limit(limit));
            oSb.Append(SQLFormat.OffSet(offset));
            oSb.Append("* FROM schedule_config_item");
            return new ScheduleConfigItem().SelectInternal(new List<ScheduleConfigItem>(), oSb.ToString()) as List<ScheduleConfigItem>;
        }

        public static List<ScheduleConfigItem> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            var oSb = new StringBuilder();
            oSb.Append("SELECT ");
            oSb.Append(" ").Append(SQLFormat.Limit(limit));
            oSb.Append(SQLFormat.OffSet(offset));
            oSb.Append("* FROM schedule_config_item WHERE ");
            oSb.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new ScheduleConfigItem().SelectInternal(new List<ScheduleConfigItem>(), oSb.ToString()) as List<ScheduleConfigItem>;
        }

        /// <summary>
        /// These wrappers call the base DataObject writes directly. There is no cache here to
        /// clear.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ScheduleConfigItem Insert(ScheduleConfigItem obj) {
            return obj.Insert() as ScheduleConfigItem;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ScheduleConfigItem Update(ScheduleConfigItem obj) {
            return obj.Update() as ScheduleConfigItem;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ScheduleConfigItem obj) {
            obj.Delete();
        }

        /// <summary>
        /// Returns the single row as a DataObjectRow rather than as a ScheduleConfigItem.
        /// </summary>
        public static DataObjectRow Select(long lngScheduleConfigItemId) {
            StringBuilder oSb = new StringBuilder();
            oSb.Append(" SELECT ");
            oSb.Append(" * ");
            oSb.Append(" FROM ");
            oSb.Append(" schedule_config_item ");
            oSb.Append(" WHERE ID=").Append(lngScheduleConfigItemId);

            DataObjectRow objDataObjectRow = DataObjectRow.SelectSingle(oSb.ToString());
            return objDataObjectRow;

        }

        /// <summary>
        /// Returns every item of every config, unfiltered and unordered.
        /// </summary>
        public static List<ScheduleConfigItem> SelectAll() {
            StringBuilder oSb = new StringBuilder();
            oSb.Append("SELECT CAT.* FROM schedule_config_item CAT");
            return new ScheduleConfigItem().SelectInternal(new List<ScheduleConfigItem>(), oSb.ToString()) as List<ScheduleConfigItem>;
        }        

        /// <summary>
        /// Binds the config id as a parameter and returns all items of that config, in database
        /// order.
        /// </summary>
        public static List<ScheduleConfigItem> SelectByScheduleConfig(long lngScheduleConfigID) {
            StringBuilder oSb = new StringBuilder();
            oSb.Append("SELECT CAT.* FROM schedule_config_item CAT WHERE schedule_config_ID= ? ");
            return new ScheduleConfigItem().SelectInternal(new List<ScheduleConfigItem>(), oSb.ToString(), lngScheduleConfigID) as List<ScheduleConfigItem>;
        }

        /// <summary> 
        /// Retorna uma lista de acordo com o produto
        /// </summary>
        public static List<ScheduleConfigItem> SelectByProductId(long productId) {
            // Joins on the shared schedule_config_ID, so the result is every item of the config
            // assigned to the product. A product with no matching config yields an empty list.
            var oSb = new StringBuilder();
            oSb.Append(@"SELECT CS.* FROM schedule_config_item CS
                            INNER JOIN PRODUCT PROD ON (PROD.schedule_config_ID=CS.schedule_config_ID)
                            
                            WHERE prod.ID=?");
            return new ScheduleConfigItem().SelectInternal(new List<ScheduleConfigItem>(), oSb.ToString(), productId) as List<ScheduleConfigItem>;
        }


        /// <summary>
        /// Retorna uma lista de acordo com o aluno
        /// </summary>
        public static List<ScheduleConfigItem> SelectByPupilIdx(long pupilId) {
            // Walks pupil to REL_PUPIL_SCHEME to SCHEME_ITEM to PRODUCT to items, giving one row
            // per path. An item reached through two schemes or products therefore appears more
            // than once. SELECT * also brings in the columns of every joined table, not only those
            // of schedule_config_item.
            var oSb = new StringBuilder();
            oSb.Append(@"SELECT * FROM schedule_config_item CS
                            INNER JOIN PRODUCT PROD ON (PROD.schedule_config_ID=CS.schedule_config_ID)
                            INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID)
                            INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SI.SCHEME_ID)
                            INNER JOIN PUPIL PUP ON (PUP.ID=RPS.PUPIL_ID)
                            WHERE PUP.ID=?");
            return new ScheduleConfigItem().SelectInternal(new List<ScheduleConfigItem>(), oSb.ToString(), pupilId) as List<ScheduleConfigItem>;
        }

        #endregion Métodos
    }
}
