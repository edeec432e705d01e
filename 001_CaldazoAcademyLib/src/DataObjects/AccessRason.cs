/*
 * Maps rows of the access_rason table to objects through the DataObject base class, with id as the
 * key and a description column. Static helpers build SQL text and pass it to DataObjectRow, or to
 * a throwaway instance's SelectInternal or InternalExecuteScalar, to get DataSets, lists, single
 * rows or counts. A static page-count cache, guarded by one lock object, is filled by
 * GetPagesCount. The Insert, Update and Delete overrides empty it, so the next page count after
 * any write made through this class goes back to the database.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;
using System;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// DataObject(true) marks the class for data-source designers, and the DataObjectMethod
    /// attributes below pick which static methods those designers bind to select, insert, update
    /// and delete.
    /// </summary>
    [DataObject(true)]
    public class AccessRason : DataObject
    {
        /// <summary>
        /// Binds the instance to the access_rason table name; its column values stay unset until a
        /// select fills them.
        /// </summary>
        public AccessRason()
            : base("access_rason", null)
        {
        }

        /// <summary>
        /// Loads the row whose id equals lngID into this instance by running SelectInternal on a
        /// primary-key query; the id is formatted directly into the SQL text.
        /// </summary>
        public AccessRason(long lngID)
            : this()
        {
            //monamos o SQL
            string strSQLSelectbyPK = string.Format("SELECT * FROM access_rason WHERE id={0}", lngID);
            //executamos
            SelectInternal(strSQLSelectbyPK);
        }

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Reads the ID column through the base indexer and converts it to a 64-bit
                // integer.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public string Description   //name|@description|varchar||1
        {
            get
            {
                // Falls back to an empty string when DataConvert gets no usable value from the
                // column.
                return DataConvert.ToString(this["description"], "");
            }
            set { this["description"] = value; }
        }


        /// <summary>
        /// Hands the base class a fresh empty instance of the concrete type whenever it must create
        /// one.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new AccessRason();
        }

        /// <summary>
        /// Only id is listed here, telling the base class which column it must not write.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new[] { "id" }; }
        }

        /// <summary>
        /// id alone identifies a row, and the base class uses it to target updates and deletes.
        /// </summary>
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
            // Filters with SuperLike over the description column, joining terms with AND, sorts by
            // description, and loads the result as a DataSet for grid binding.
            var obSQL = new System.Text.StringBuilder();
            string[] ArrCols = new string[] { "description" };

            obSQL.Append(" SELECT * ");	
            obSQL.Append(" FROM ");
            obSQL.Append(" access_rason ");
            obSQL.Append(" WHERE " ).Append( SQLFormat.SuperLike(ArrCols, strFind, SQLFormat.EnumSQLLogic.AND));
            obSQL.Append(" ORDER BY description ASC ");   
            //Aqui puxa o DataSet
            DataSet dtsAccessRason = DataObjectRow.DataSource(obSQL.ToString());
            return dtsAccessRason;
        }

        /// <summary>
        /// Guards every read and write of GetPagesCountCache, because the dictionary is static and
        /// shared by all callers.
        /// </summary>
        private static readonly object SyncObject = new object();

        /// <summary>
        /// Maps a key built from rows per page, search text and product type to a computed page
        /// count. An entry lives until the next Insert, Update or Delete through this class clears
        /// the whole dictionary.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Gets a counter for the number of pages to be displayed
        /// </summary>
        /// <param name="rowsPerPage">Rows per page</param>
        /// <returns>Number of pages for the pager</returns>
        public static int GetPagesCount(int rowsPerPage, string find,  string strProductType)
        {
            // Example: rowsPerPage 10, find "abc" and strProductType "x" give the key "10_abc_x".
            string strCacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            // The lock covers only the lookup and is released before the query runs. Two callers
            // that both miss may therefore both count, and the later one stores its result.
            lock (SyncObject)
                if (GetPagesCountCache.ContainsKey(strCacheKey))
                    return GetPagesCountCache[strCacheKey];

            var obDataObject = new AccessRason();

            var sqlCount = new System.Text.StringBuilder();
            var ArrCols = new string[] { "description" };
            sqlCount.Append(" SELECT ");
            sqlCount.Append(" COUNT(ACT.ID)");
            sqlCount.Append(" FROM ");
            sqlCount.Append(" access_rason ACT ");
            sqlCount.Append(" WHERE ").Append(
                SQLFormat.SuperLike(ArrCols, find, SQLFormat.EnumSQLLogic.AND));
            string strSql = sqlCount.ToString();

            // Counts the rows that match SuperLike over description, joined with AND, and converts
            // the scalar to int.
            int totalRowsCount = Convert.ToInt32(obDataObject.InternalExecuteScalar(strSql));

            // CalculatePagesCount turns the row total and the page size into a page count, which
            // is cast back to int.
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(totalRowsCount, rowsPerPage);

            lock (SyncObject)
                GetPagesCountCache[strCacheKey] = pagesCount;

            return pagesCount;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reloads the current database copy of a row from its id value. Rows[0] throws
            // IndexOutOfRangeException when no row with that id remains.
            string strSQLSelectbyPK = string.Format("SELECT * FROM access_rason WHERE id={0}",objOldDataRow["id"]);

            
            DataSet dtsAccessRasons = DataObjectRow.DataSource(strSQLSelectbyPK);
            return dtsAccessRasons.Tables[0].Rows[0];

        }

        public static int GetCount()
        {
            // Counts every row with no filter.
            object dtbAccessRason = new AccessRason().InternalExecuteScalar("SELECT COUNT(ID) FROM access_rason");
            return Convert.ToInt32(dtbAccessRason);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT COUNT(ID) FROM access_rason WHERE ");
            // Here SuperLike gets a single field and joins its terms with OR, unlike the AND used
            // by the grid and page-count queries.
            obSQL.Append(SQLFormat.SuperLike(strField,strFindExpression,SQLFormat.EnumSQLLogic.OR));

            object dtbAccessRason = new AccessRason().InternalExecuteScalar(obSQL.ToString());

            return Convert.ToInt32(dtbAccessRason);
        }

        public static List<AccessRason> SelectLimited(int offset, int limit)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT ");
            // The limit fragment and then the offset fragment go between SELECT and the column
            // list.
            obSQL.Append(SQLFormat.Limit(limit));
            obSQL.Append(SQLFormat.OffSet(offset));
            // SelectInternal is given an empty list to fill, and its result is cast back with as,
            // which yields null if it is not a List<AccessRason>.
            obSQL.Append("* FROM access_rason");
            //ExecuteSelect
            return new AccessRason().SelectInternal(new List<AccessRason>(), obSQL.ToString()) as List<AccessRason>;
        }

        public static List<AccessRason> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT ");
            // Uses the same paging layout as SelectLimited, followed by an OR SuperLike filter on
            // the given field.
            obSQL.Append(" ").Append(SQLFormat.Limit(limit));
            obSQL.Append(SQLFormat.OffSet(offset));
            obSQL.Append("* FROM access_rason WHERE ");
            obSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            //ExecuteSelect
            return new AccessRason().SelectInternal(new List<AccessRason>(), obSQL.ToString()) as List<AccessRason>;
        }        

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static AccessRason Insert(AccessRason a)
        {
            // The static wrappers call the instance overrides below, so writes made by a bound
            // data source also clear the page-count cache.
            return (AccessRason)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static AccessRason Update(AccessRason a)
        {
            return (AccessRason)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(AccessRason a)
        {
            a.Delete();
        }

        public override DataObject Insert()
        {
            var result = base.Insert();
            // The cache is cleared only after base.Insert returns, so an insert that throws leaves
            // it as it was.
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
            // As with insert and update, the cache is cleared only once the delete has returned.
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Carrega um DataObjectRow passando como parâmetro
        /// o ID do motivo de acesso.
        /// </summary>
        /// <param name="access_rasonId"></param>
        /// <returns></returns>
        public static DataObjectRow Select(long access_rasonId)
        {
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            obSQL.Append(" SELECT ");
            obSQL.Append(" * ");
            obSQL.Append(" FROM ");
            obSQL.Append(" access_rason ");
            obSQL.Append(" WHERE ID = ").Append(access_rasonId);


            // SelectSingle runs the id query and returns a DataObjectRow rather than an
            // AccessRason.
            DataObjectRow dtrRow = DataObjectRow.SelectSingle(obSQL.ToString());
            return dtrRow;
        }

        /// <summary>
        /// Carrega todos os motivos de acesso
        /// </summary>
        /// <returns></returns>
        public static List<AccessRason> GetAvailableForPupil(long pupilId)
        {
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();

            // Lists every row sorted by description, which is the same query as SelectAll.
            obSQL.Append(@"SELECT ACT.* FROM access_rason ACT");
            obSQL.Append(" ORDER BY ACT.description ASC");

            return new AccessRason().SelectInternal(new List<AccessRason>(), obSQL.ToString()) as List<AccessRason>;
        }

        /// <summary>
        /// Carrega todos os motivos de acesso
        /// </summary>
        /// <returns></returns>
        public static List<AccessRason> SelectAll()
        {
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            obSQL.Append("SELECT ACT.* FROM access_rason ACT ORDER BY ACT.description ASC");

            return new AccessRason().SelectInternal(new List<AccessRason>(), obSQL.ToString()) as List<AccessRason>;
        }

        /// <summary>
        /// Carrega os motivos de acesso que possuem turmas
        /// </summary>
        /// <returns></returns>
        public static List<AccessRason> SelectWhenHavePupilClass()
        {
            // An employee id of 0 adds no teacher filter, so every reason used by an enabled class
            // is returned.
            return SelectWhenHavePupilClass(0);
        }

        /// <summary>
        /// Carrega os motivos de acesso que possuem turmas
        /// </summary>
        /// <returns></returns>
        public static List<AccessRason> SelectWhenHavePupilClass(long lngEmployeeId)
        {
            string SQL;

            // Keeps only reasons referenced by at least one PUPIL_CLASS row whose status matches
            // the ? placeholder.
            SQL = @"SELECT ACT.* FROM access_rason ACT 

             WHERE ACT.ID IN 
                
            (SELECT PC.access_rason_ID FROM PUPIL_CLASS PC 
             WHERE pc.status  =? and  PC.access_rason_ID = ACT.ID";

            // Only a positive id adds the TEACHER_ID condition, placed inside the subquery before
            // its closing parenthesis.
            if (lngEmployeeId > 0)
                SQL += string.Format(" AND PC.TEACHER_ID={0} ", lngEmployeeId);

            SQL += @")

            ORDER BY ACT.description ASC";

            // Constants.Status.Enable is passed with the SQL as the value for the status
            // placeholder.
            return new AccessRason().SelectInternal(new List<AccessRason>(), SQL, Constants.Status.Enable) as List<AccessRason>;
        }

        public static AccessRason GetByDescription(string description)
        {
            AccessRason obDataObject = new AccessRason();

            var obSQL = new System.Text.StringBuilder();
            // Builds the description test with SQLFormat.Like, passing false for both flags, then
            // loads the result into the new instance it returns.
            obSQL.Append(string.Format("SELECT * FROM access_rason AC WHERE {0}  ", SQLFormat.Like("AC.description", description, false,false)));

            obDataObject.SelectInternal(obSQL.ToString());
            return obDataObject;
        }

        internal static List<AccessRason> SelectByName(string strName)
        {
            //Montamos o SQL
            string sql = @"SELECT * 
                          FROM access_rason a 
                          WHERE " + SQLFormat.Like("a.description", strName, false, false);

            // Uses the same Like condition as GetByDescription but returns every matching row as a
            // list.
            return new AccessRason().SelectInternal(new List<AccessRason>(), sql) as List<AccessRason>;
        }
    }
}
