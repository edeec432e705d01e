/*
 * Maps rows of SCHEME_FIDELITY, each holding a description, a fidelity time, a parcel count, lock
 * days and a type, and adds lookups by id, name and fidelity time. GetPagesCount caches page
 * counts in a static dictionary shared by all callers and guarded by one lock object. The instance
 * Insert, Update and Delete overrides empty that cache after each base write, so the next page
 * count is queried again. The other static methods build SQL and pass it to SelectInternal,
 * SelectInternalList or DataObjectRow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class SchemeFidelity : DataObject
    {
        /// <summary>
        /// Guards every read and write of GetPagesCountCache, which is static and so shared by
        /// every thread for the life of the process.
        /// </summary>
        private static readonly object SyncObject = new object();

        /// <summary>
        /// Maps a key built from the GetPagesCount arguments to the page count computed for those
        /// arguments.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        public SchemeFidelity() : base("SCHEME_FIDELITY", null)
        {

        }

        /// <summary>
        /// Loads the row with the given ID through a positional parameter. It calls the base
        /// constructor directly instead of chaining to the parameterless one.
        /// </summary>
        public SchemeFidelity(long lngId):base("SCHEME_FIDELITY", null)
        {
            SelectInternal("SELECT * FROM SCHEME_FIDELITY WHERE ID = ?", lngId);
        }

		#region Propriedades Do Banco

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Description
        {
            get { return DataConvert.ToString(this["DESCRIPTION"], ""); }
            set { this["DESCRIPTION"] = value; }
        }

        public decimal FidelityTime
        {
            get { return DataConvert.ToDecimal(this["fidelity_time"], 0M, int.MaxValue); }
            set { this["fidelity_time"] = value; }
        }

        public short Parcels
        {
            get { return DataConvert.ToInt16(this["parcels"], (short)0);  }
            set { this["parcels"] = value; }
        }

        public short LockDaysAvailable
        {
            get { return DataConvert.ToInt16(this["LOCK_DAYS_AVAILABLE"], (short)0); }
            set { this["LOCK_DAYS_AVAILABLE"] = value; }
        }

        public short SchemeFidelityType
        {
            get { return DataConvert.ToInt16(this["scheme_fidelity_type"], (short)0); }
            set { this["scheme_fidelity_type"] = value; }
        }
        #endregion

        public override DataObject CreateNew()
        {
            return new SchemeFidelity();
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

        #region Method Them
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();
            // The search text is matched against both ID and DESCRIPTION, and the results are
            // ordered by description.
            string[] strFindFields = new string[] { "ID" ,"DESCRIPTION" };

            strSQL.Append("SELECT * ");
            strSQL.Append("FROM ");
            strSQL.Append("SCHEME_FIDELITY ");
            strSQL
                .Append("WHERE ")
                .Append(SQLFormat
                .SuperLike(strFindFields, strFind,
                SQLFormat.EnumSQLLogic.OR,
                SQLFormat.EnumSQLLogic.AND))
                .Append(" ORDER BY DESCRIPTION ASC");

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        public static DataSet SelectToNotificationMail()
        {
            StringBuilder strSQL = new StringBuilder();
            // Returns id, fidelity time and a descMod column, built by appending a fixed text to
            // each description with the SQL || operator. Rows are ordered from the lowest fidelity
            // time up.
            strSQL.Append("Select * from (select sf.ID, sf.FIDELITY_TIME, (sf.DESCRIPTION || ' ou superior') as descMod from scheme_fidelity sf) order by FIDELITY_TIME");

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // Example: 20 rows per page, find "gold" and type "A" give the key "20_gold_A". A
            // later call with the same arguments returns the cached value without a query.
            string cacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(cacheKey))
                {
                    return GetPagesCountCache[cacheKey];
                }
            }

            // The count runs outside the lock, so two callers with the same new key can both
            // query. Each then stores its result under that key, and the later write wins.
            SchemeFidelity e = new SchemeFidelity();

            var strSQL = new StringBuilder();

            var strFindFields = new string[] { "ID", "DESCRIPTION" };

            strSQL.Append(" SELECT ");
            strSQL.Append(" COUNT(O.ID)");
            strSQL.Append(" FROM ");
            strSQL.Append(" SCHEME_FIDELITY O ");
            strSQL
                .Append(" WHERE ")
                .Append(SQLFormat
                .SuperLike(strFindFields, find,
                SQLFormat.EnumSQLLogic.OR,
                SQLFormat.EnumSQLLogic.AND));

            string cmText = strSQL.ToString();

            int count = Convert.ToInt32(e.InternalExecuteScalar(cmText));

            // The row count and page size go to DataObjectUtils.CalculatePagesCount, and its
            // result is cast to int before it is cached.
            var numPages = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);

            lock (SyncObject)
            {
                GetPagesCountCache[cacheKey] = numPages;
            }

            return numPages;
        }
        #endregion 

        #region Metodos statics comunsioDataObject
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SchemeFidelity> SelectAll()
        {
            return SelectInternalList<SchemeFidelity>(null, "SELECT * FROM SCHEME_FIDELITY order by fidelity_time");
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static SchemeFidelity Insert(SchemeFidelity e)
        {
            return (SchemeFidelity)e.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static SchemeFidelity Update(SchemeFidelity e)
        {
            return (SchemeFidelity)e.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(SchemeFidelity e)
        {
            e.Delete();
        }

        /// <summary>
        /// Clears the cache only after base.Insert returns; if the base call throws, the cache is
        /// left as it was. Update and Delete follow the same pattern, so any write through an
        /// instance drops every cached page count.
        /// </summary>
        public override DataObject Insert()
        {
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
        #endregion 

        public static DataObjectRow Select(long lngSchemeFidelityId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT * FROM SCHEME_FIDELITY WHERE ID=?");

            DataObjectRow objData = null;

            try
            {
                objData = DataObjectRow.SelectSingle(strSQL.ToString(), lngSchemeFidelityId);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objData;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Delegates to the id overload with the ID taken from the old row, passing 0 as the
            // DataConvert fallback.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["ID"], 0));
        }
        public static DataRow SelectRow(long id)
        {
            string strSQL = string.Format("SELECT * FROM SCHEME_FIDELITY WHERE id=?");

            DataSet dsData = DataObjectRow.DataSource(strSQL, id);

            // When no row matches, Rows[0] throws rather than returning null.
            return dsData.Tables[0].Rows[0];
        }
        /// <summary>
        /// Matches the name against off.description through SQLFormat.Like and loads the result
        /// into a new instance. That instance is returned whether or not a row matched.
        /// </summary>
        public static SchemeFidelity GetByName(string scheme_fidelityName)
        {
            SchemeFidelity e = new SchemeFidelity();
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT * FROM SCHEME_FIDELITY OFF WHERE ")
                .Append(SQLFormat.Like("off.description", scheme_fidelityName, false, false));

            e.SelectInternal(strSQL.ToString());

            return e;
        }

        public static string GetDescriptionByFidelityTime(decimal fidelity_time)
        {
            // ExecuteScalar fetches a description for exactly that fidelity time, and DataConvert
            // is given an empty string as the fallback.
            return DataConvert.ToString(DataObjectRow.ExecuteScalar("select description from scheme_fidelity where fidelity_time=?", fidelity_time), "");
        }

        public static SchemeFidelity GetByFidelityTime(decimal fidelity_time)
        {
            var scheme_fidelity = new SchemeFidelity();
            scheme_fidelity.SelectInternal("select * from scheme_fidelity where fidelity_time=?", fidelity_time);

            return scheme_fidelity;
        }

        /// <summary>
        /// Returns the Parcels value of the scheme that GetByFidelityTime looks up by fidelity
        /// time.
        /// </summary>
        public static short GetParcelsByMonth(decimal fidelity_time)
        {
            var scheme_fidelity = GetByFidelityTime(fidelity_time);
            var parcels = scheme_fidelity.Parcels;

            var lstRelated = RelSchemeFidelityProduct.SelectAllBySchemeFidelityId(scheme_fidelity.Id);

            return parcels;
        }
    }
}
