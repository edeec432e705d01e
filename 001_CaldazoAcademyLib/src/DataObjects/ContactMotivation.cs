/*
 * Maps rows of the contact_motivation table, with id as the key plus description and status
 * columns, onto objects through the DataObject base class. Static helpers write SQL strings and
 * run them through DataObjectRow or a temporary instance to return DataSets, lists, rows or
 * counts. GetPagesCount memoizes page totals in a static dictionary under a shared lock. The
 * Insert, Update and Delete overrides wipe that dictionary after each write, so later page counts
 * reflect the changed table.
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
    /// Exposes the class to data-source designers, which bind to the static methods tagged with
    /// DataObjectMethod.
    /// </summary>
    [DataObject(true)]
    public class ContactMotivation : DataObject
    {
        /// <summary>
        /// Ties the instance to the contact_motivation table; its column values stay unset until a
        /// select loads them.
        /// </summary>
        public ContactMotivation()
            : base("contact_motivation", null)
        {
        }

        /// <summary>
        /// Fills this instance from the row whose id is lngID, formatting the value straight into
        /// the query text.
        /// </summary>
        public ContactMotivation(long lngID)
            : this()
        {
            //monamos o SQL
            string strSQLSelectbyPK = string.Format("SELECT * FROM contact_motivation WHERE id={0}", lngID);
            //executamos
            SelectInternal(strSQLSelectbyPK);
        }

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Converts the ID column value read through the base indexer into a long.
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
                // Returns "" when DataConvert finds no usable value in the column.
                return DataConvert.ToString(this["description"], "");
            }
            set { this["description"] = value; }
        }


        [DataObjectField(true)]
        public int Status   
        {
            get
            {
                // Converts the status column to int through Convert.ToInt32.
                return Convert.ToInt32(this["status"]);
            }
            set { this["status"] = value; }
        }


        /// <summary>
        /// Lets the base class create empty ContactMotivation instances.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new ContactMotivation();
        }

        /// <summary>
        /// id is the only column the base class is told not to write.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new[] { "id" }; }
        }

        /// <summary>
        /// The base class identifies a row by id alone when updating or deleting it.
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
            // Applies an AND-joined SuperLike filter to description, orders by description, and
            // returns a DataSet for grid binding.
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            string[] ArrCols = new string[] { "description" };

            obSQL.Append(" SELECT * ");	
            obSQL.Append(" FROM ");
            obSQL.Append(" contact_motivation ");
            obSQL.Append(" WHERE " ).Append( SQLFormat.SuperLike(ArrCols, strFind, SQLFormat.EnumSQLLogic.AND));
            obSQL.Append(" ORDER BY description ASC ");   
            //Aqui puxa o DataSet
            DataSet dtsContactMotivation = DataObjectRow.DataSource(obSQL.ToString());
            return dtsContactMotivation;
        }

        /// <summary>
        /// Shared lock for the static cache dictionary below.
        /// </summary>
        private static readonly object SyncObject = new object();

        /// <summary>
        /// Cached page counts keyed as rows_find_productType; entries are cleared wholesale after
        /// any write made through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Gets a counter for the number of pages to be displayed
        /// </summary>
        /// <param name="rowsPerPage">Rows per page</param>
        /// <returns>Number of pages for the pager</returns>
        public static int GetPagesCount(int rowsPerPage, string find,  string strProductType)
        {
            string strCacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            // Only the lookup is locked, so concurrent misses can each run the count, and the last
            // writer's value stays.
            lock (SyncObject)
                if (GetPagesCountCache.ContainsKey(strCacheKey))
                    return GetPagesCountCache[strCacheKey];

            var obDataObject = new ContactMotivation();

            var sqlCount = new System.Text.StringBuilder();
            // Unlike AccessRason, the column is qualified with the CMT alias used in the FROM
            // clause.
            var ArrCols = new string[] { "CMT.description" };
            sqlCount.Append(" SELECT ");
            sqlCount.Append(" COUNT(CMT.ID)");
            sqlCount.Append(" FROM ");
            sqlCount.Append(" contact_motivation CMT ");
            sqlCount.Append(" WHERE ").Append(
                SQLFormat.SuperLike(ArrCols, find, SQLFormat.EnumSQLLogic.AND));
            string strSql = sqlCount.ToString();

            // Counts the matching rows and converts the scalar to int before paging.
            int totalRowsCount = Convert.ToInt32(obDataObject.InternalExecuteScalar(strSql));

            // The total and page size go to CalculatePagesCount, and the result is cast to int.
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(totalRowsCount, rowsPerPage);

            lock (SyncObject)
                GetPagesCountCache[strCacheKey] = pagesCount;

            return pagesCount;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Fetches a fresh copy of the row with the same id. Indexing Rows[0] throws
            // IndexOutOfRangeException if that id no longer exists.
            string strSQLSelectbyPK = string.Format("SELECT * FROM contact_motivation WHERE id={0}",objOldDataRow["id"]);

            
            DataSet dtsContactMotivations = DataObjectRow.DataSource(strSQLSelectbyPK);
            return dtsContactMotivations.Tables[0].Rows[0];

        }

        public static int GetCount()
        {
            object dtbContactMotivation = new ContactMotivation().InternalExecuteScalar("SELECT COUNT(ID) FROM contact_motivation");
            return Convert.ToInt32(dtbContactMotivation);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT COUNT(ID) FROM contact_motivation WHERE ");
            // Joins the search terms for one field with OR, whereas the grid and page-count
            // queries use AND.
            obSQL.Append(SQLFormat.SuperLike(strField,strFindExpression,SQLFormat.EnumSQLLogic.OR));

            object dtbContactMotivation = new ContactMotivation().InternalExecuteScalar(obSQL.ToString());

            return Convert.ToInt32(dtbContactMotivation);
        }

        public static List<ContactMotivation> SelectLimited(int offset, int limit)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT ");
            // Limit then offset are inserted before the column list, in that order.
            obSQL.Append(SQLFormat.Limit(limit));
            obSQL.Append(SQLFormat.OffSet(offset));
            obSQL.Append("* FROM contact_motivation");
            //ExecuteSelect
            return new ContactMotivation().SelectInternal(new List<ContactMotivation>(), obSQL.ToString()) as List<ContactMotivation>;
        }

        public static List<ContactMotivation> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var obSQL = new System.Text.StringBuilder();

            obSQL.Append("SELECT ");
            // Same paging prefix as SelectLimited, with an OR SuperLike filter appended.
            obSQL.Append(" ").Append(SQLFormat.Limit(limit));
            obSQL.Append(SQLFormat.OffSet(offset));
            obSQL.Append("* FROM contact_motivation WHERE ");
            obSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            //ExecuteSelect
            return new ContactMotivation().SelectInternal(new List<ContactMotivation>(), obSQL.ToString()) as List<ContactMotivation>;
        }        

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ContactMotivation Insert(ContactMotivation a)
        {
            // Calls the virtual Insert override, so the page-count cache is cleared here too.
            return (ContactMotivation)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ContactMotivation Update(ContactMotivation a)
        {
            return (ContactMotivation)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ContactMotivation a)
        {
            a.Delete();
        }

        public override DataObject Insert()
        {
            var result = base.Insert();
            // Reached only if base.Insert does not throw, so a failed insert keeps the cache.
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
            // Clears the cache after the base delete completes.
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Carrega um DataObjectRow passando como parâmetro
        /// o ID do motivo de contato.
        /// </summary>
        /// <param name="contact_motivationId"></param>
        /// <returns></returns>
        public static DataObjectRow Select(long contact_motivationId)
        {
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            obSQL.Append(" SELECT ");
            obSQL.Append(" * ");
            obSQL.Append(" FROM ");
            obSQL.Append(" contact_motivation ");
            obSQL.Append(" WHERE ID = ").Append(contact_motivationId);


            // Returns the row as a DataObjectRow rather than as a ContactMotivation.
            DataObjectRow dtrRow = DataObjectRow.SelectSingle(obSQL.ToString());
            return dtrRow;
        }
        
        /// <summary>
        /// Carrega todos os motivos de contato
        /// </summary>
        /// <returns></returns>
        public static List<ContactMotivation> SelectAll()
        {
            System.Text.StringBuilder obSQL = new System.Text.StringBuilder();
            // Loads all rows sorted by description.
            obSQL.Append("SELECT CMT.* FROM contact_motivation CMT ORDER BY CMT.description ASC");

            return new ContactMotivation().SelectInternal(new List<ContactMotivation>(), obSQL.ToString()) as List<ContactMotivation>;
        }

        public static ContactMotivation GetByDescription(string description)
        {
            ContactMotivation obDataObject = new ContactMotivation();

            var obSQL = new System.Text.StringBuilder();
            // Loads the row matched by SQLFormat.Like on description into the new instance, with
            // both flags false.
            obSQL.Append(string.Format("SELECT * FROM contact_motivation CMT WHERE {0}  ", SQLFormat.Like("CMT.description", description, false,false)));

            obDataObject.SelectInternal(obSQL.ToString());
            return obDataObject;
        }

        internal static List<ContactMotivation> SelectByName(string strName)
        {
            //Montamos o SQL
            string sql = @"SELECT * 
                          FROM contact_motivation cmt 
                          WHERE " + SQLFormat.Like("cmt.description", strName, false, false);

            // Same Like filter as GetByDescription, returning every match as a list.
            return new ContactMotivation().SelectInternal(new List<ContactMotivation>(), sql) as List<ContactMotivation>;
        }
    }
}
