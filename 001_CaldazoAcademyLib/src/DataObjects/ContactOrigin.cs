/*
 * Maps the contact_origin table (id, description, status) onto the DataObject base and offers
 * static helpers that build SQL strings for lookups by id or description, counts, paged lists and
 * a grid DataSet. The id constructor and SelectInternal fill instances, and DataObjectRow supplies
 * raw rows and DataSets. GetPagesCount caches page counts in a static dictionary guarded by
 * SyncObject. This dictionary belongs to this class alone, so writes to other tables leave it
 * untouched. The Insert, Update and Delete overrides empty it after each write, and the static
 * DataObjectMethod wrappers call those overrides.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute, together with the DataObjectMethod marks below, exposes the type
    /// and its CRUD methods to ComponentModel-based data sources.
    /// </summary>
    [DataObject(true)]
    public class ContactOrigin : DataObject
    {
        /// <summary>
        /// Binds an empty instance to the contact_origin table; the static helpers create these
        /// only to reach instance query methods.
        /// </summary>
        public ContactOrigin()
            : base("contact_origin", null)
        {
        }

        /// <summary>
        /// Loads the row whose id equals lngID into this object, with the number formatted straight
        /// into the SQL text.
        /// </summary>
        public ContactOrigin(long lngID)
            : this()
        {
            //monamos o SQL
            string strSQLSelectbyPK = string.Format("SELECT * FROM contact_origin WHERE id={0}", lngID);
            //executamos
            SelectInternal(strSQLSelectbyPK);
        }

        /// <summary>
        /// Convert.ToInt64 maps a null value to 0 and throws InvalidCastException on DBNull.
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public string Description
        {
            get
            { 
                // DataConvert.ToString is called with an empty-string default value.
                return DataConvert.ToString(this["description"], "");
            }
            set { this["description"] = value; }
        }


        /// <summary>
        /// Read through Convert.ToInt32, so a DBNull status throws InvalidCastException while null
        /// reads as 0.
        /// </summary>
        [DataObjectField(true)]
        public int Status   
        {
            get
            {
                return Convert.ToInt32(this["status"]);
            }
            set { this["status"] = value; }
        }


        /// <summary>
        /// Overrides the base factory so it returns a new, unloaded ContactOrigin.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new ContactOrigin();
        }

        /// <summary>
        /// Declares id read-only; it is also the only primary-key column declared below.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return (new[] { "id" }); }
        }

        /// <summary>
        /// Executa um select no banco de dados e devolve um DataSet pronto para ser
        /// exibido em um GridView
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]        
        public static DataSet SelectToGridView(string strFind)
        {
            // The SuperLike result is inserted between WHERE and ORDER BY, so it must be a
            // complete condition over description.
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            string[] ArrCols = new string[] { "description" };

            obSQL.Append(" SELECT * ");	
            obSQL.Append(" FROM ");
            obSQL.Append(" contact_origin ");
            obSQL.Append(" WHERE " ).Append( SQLFormat.SuperLike(ArrCols, strFind, SQLFormat.EnumSQLLogic.AND));
            obSQL.Append(" ORDER BY description ASC ");   
            //Aqui puxa o DataSet
            DataSet dtsContactOrigin = DataObjectRow.DataSource(obSQL.ToString());
            return dtsContactOrigin;
        }

        private static readonly object SyncObject = new object();

        /// <summary>
        /// Page counts keyed by the GetPagesCount arguments; it is read, written and cleared only
        /// under SyncObject.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Gets a counter for the number of pages to be displayed
        /// </summary>
        /// <param name="rowsPerPage">Rows per page</param>
        /// <returns>Number of pages for the pager</returns>
        public static int GetPagesCount(int rowsPerPage, string find,  string strProductType)
        {
            // string.Format renders a null argument as empty, so rowsPerPage 10, find "x" and a
            // null product type give the key "10_x_".
            string strCacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            // A hit returns at once. On a miss the lock is released before the count query, so
            // concurrent misses may query twice, and the last store stands.
            lock (SyncObject)
                if (GetPagesCountCache.ContainsKey(strCacheKey))
                    return GetPagesCountCache[strCacheKey];

            var obDataObject = new ContactOrigin();

            var sqlCount = new System.Text.StringBuilder();
            // The column is named without the CMT alias; this still resolves because the query
            // reads a single table.
            var ArrCols = new string[] { "description" };
            sqlCount.Append(" SELECT ");
            sqlCount.Append(" COUNT(CMT.ID)");
            sqlCount.Append(" FROM ");
            sqlCount.Append(" contact_origin CMT ");
            sqlCount.Append(" WHERE ").Append(
                SQLFormat.SuperLike(ArrCols, find, SQLFormat.EnumSQLLogic.AND));
            string strSql = sqlCount.ToString();

            // Executes COUNT(CMT.ID) through the empty instance and converts the scalar to int.
            int totalRowsCount = Convert.ToInt32(obDataObject.InternalExecuteScalar(strSql));

            // DataObjectUtils.CalculatePagesCount derives the page total from the row count and
            // page size; the result is cast to int before caching.
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(totalRowsCount, rowsPerPage);

            lock (SyncObject)
                GetPagesCountCache[strCacheKey] = pagesCount;

            return pagesCount;
        }

        /// <summary>
        /// Reloads the row with the same id as objOldDataRow and returns the freshly read row, not
        /// the one passed in.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSQLSelectbyPK = string.Format("SELECT * FROM contact_origin WHERE id={0}",objOldDataRow["id"]);

            
            DataSet dtsContactOrigins = DataObjectRow.DataSource(strSQLSelectbyPK);
            // When no row matches, Rows[0] throws IndexOutOfRangeException.
            return dtsContactOrigins.Tables[0].Rows[0];

        }

        /// <summary>
        /// Total row count over the whole table, computed on every call without caching.
        /// </summary>
        public static int GetCount()
        {
            object dtbContactOrigin = new ContactOrigin().InternalExecuteScalar("SELECT COUNT(ID) FROM contact_origin");
            return Convert.ToInt32(dtbContactOrigin);
        }

        /// <summary>
        /// Counts rows where the single column strField matches strFindExpression, passing OR logic
        /// to SuperLike.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT COUNT(ID) FROM contact_origin WHERE ");
            obSQL.Append(SQLFormat.SuperLike(strField,strFindExpression,SQLFormat.EnumSQLLogic.OR));

            object dtbContactOrigin = new ContactOrigin().InternalExecuteScalar(obSQL.ToString());

            return Convert.ToInt32(dtbContactOrigin);
        }

        /// <summary>
        /// The limit and offset fragments are spliced in front of the column list, so the offset
        /// text is followed directly by "* FROM".
        /// </summary>
        public static List<ContactOrigin> SelectLimited(int offset, int limit)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT ");
            obSQL.Append(SQLFormat.Limit(limit));
            obSQL.Append(SQLFormat.OffSet(offset));
            obSQL.Append("* FROM contact_origin");
            //ExecuteSelect
            return new ContactOrigin().SelectInternal(new List<ContactOrigin>(), obSQL.ToString()) as List<ContactOrigin>;
        }

        /// <summary>
        /// Paged variant with a condition: the limit fragment gets a leading space, and the
        /// SuperLike condition on strField follows WHERE.
        /// </summary>
        public static List<ContactOrigin> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT ");
            obSQL.Append(" ").Append(SQLFormat.Limit(limit));
            obSQL.Append(SQLFormat.OffSet(offset));
            obSQL.Append("* FROM contact_origin WHERE ");
            obSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            //ExecuteSelect
            return new ContactOrigin().SelectInternal(new List<ContactOrigin>(), obSQL.ToString()) as List<ContactOrigin>;
        }        

        /// <summary>
        /// Goes through the Insert override, which clears the page-count cache. The cast throws
        /// InvalidCastException if the returned object is not a ContactOrigin.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ContactOrigin Insert(ContactOrigin a)
        {
            return (ContactOrigin)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ContactOrigin Update(ContactOrigin a)
        {
            return (ContactOrigin)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ContactOrigin a)
        {
            a.Delete();
        }

        /// <summary>
        /// The cache is cleared only after base.Insert returns; an exception from it skips the
        /// clear.
        /// </summary>
        public override DataObject Insert()
        {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// As with Insert, a successful update empties every cached page count for this table.
        /// </summary>
        public override DataObject Update()
        {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// base.Delete runs first, so a failed delete leaves the cache intact.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Carrega um DataObjectRow passando como parâmetro
        /// o ID da origem de contato.
        /// </summary>
        /// <param name="contact_originId"></param>
        /// <returns></returns>
        public static DataObjectRow Select(long contact_originId)
        {
            // Looks up one row by id and returns it as a DataObjectRow through SelectSingle
            // instead of filling a ContactOrigin.
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            obSQL.Append(" SELECT ");
            obSQL.Append(" * ");
            obSQL.Append(" FROM ");
            obSQL.Append(" contact_origin ");
            obSQL.Append(" WHERE ID = ").Append(contact_originId);


            DataObjectRow dtrRow = DataObjectRow.SelectSingle(obSQL.ToString());
            return dtrRow;
        }
        
        /// <summary>
        /// Carrega todas as origens de contato
        /// </summary>
        /// <returns></returns>
        public static List<ContactOrigin> SelectAll()
        {
            // Returns every origin, ordered by description, with no status filter.
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            obSQL.Append("SELECT CMT.* FROM contact_origin CMT ORDER BY CMT.description ASC");

            return new ContactOrigin().SelectInternal(new List<ContactOrigin>(), obSQL.ToString()) as List<ContactOrigin>;
        }

        /// <summary>
        /// Fills a new instance with the row selected by SQLFormat.Like on CMT.description, both
        /// flags false, and returns that instance.
        /// </summary>
        public static ContactOrigin GetByDescription(string description)
        {
            ContactOrigin obDataObject = new ContactOrigin();

            var obSQL = new System.Text.StringBuilder();
            obSQL.Append(string.Format("SELECT * FROM contact_origin CMT WHERE {0}  ", SQLFormat.Like("CMT.description", description, false,false)));

            obDataObject.SelectInternal(obSQL.ToString());
            return obDataObject;
        }

        /// <summary>
        /// Applies the same description condition as GetByDescription, but returns every matching
        /// row as a list.
        /// </summary>
        internal static List<ContactOrigin> SelectByName(string strName)
        {
            //Montamos o SQL
            string sql = @"SELECT * 
                          FROM contact_origin cmt 
                          WHERE " + SQLFormat.Like("cmt.description", strName, false, false);

            return new ContactOrigin().SelectInternal(new List<ContactOrigin>(), sql) as List<ContactOrigin>;
        }
    }
}
