/*
 * Maps rows of the CATEGORY table to objects through the base data-object class, and adds static
 * queries that build SQL text and return a DataSet, a DataRow, typed lists or counts. Instance
 * reads and writes go through the base class. The Insert, Update and Delete overrides empty a
 * static page-count cache that GetPagesCount fills, both under the same lock. A cached page count
 * therefore stays valid only until the next write made through these overrides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Category : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {

        public Category()
            : base("CATEGORY", null)
        {
        }

        /// <summary>
        /// Fills this instance with the row whose ID equals id. The number is formatted straight
        /// into the SQL text.
        /// </summary>
        public Category(long id)
            : this()
        {
            string strSQL = String.Format("SELECT * FROM CATEGORY WHERE ID={0}", id);
            SelectInternal(strSQL);
        }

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
                // Both a null reference and DBNull come back as an empty string, so callers never
                // receive null.
                if (this["DESCRIPTION"] == null)
                    return string.Empty;
                if (this["DESCRIPTION"] != DBNull.Value)
                    return this["DESCRIPTION"].ToString();
                return string.Empty;
            }
            set
            {
                this["DESCRIPTION"] = GetStringDefaultFormat(value);
            }
        }

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Category();
        }

        protected override string[] ReadOnlyFields
        {
            // A new array is built on every read.
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// SQLFormat.SuperLike turns the find text into the WHERE condition over DESCRIPTION, with
        /// OR and AND as its two logic arguments. GetPagesCount passes the same fields and
        /// arguments, so its page counts describe the rows this query returns.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sb = new StringBuilder();
            var fields = new[]
            {                
                "DESCRIPTION"
            };
            sb.Append(" SELECT * ");
            sb.Append(" FROM ");
            sb.Append(" CATEGORY ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields,
                                                                strFind,
                                                                SQLFormat.EnumSQLLogic.OR,
                                                                SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// Re-reads the current row by the ID of the row passed in. If no row matches, Rows[0]
        /// throws instead of returning null.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSQL = String.Format("SELECT * FROM CATEGORY WHERE ID={0}", objOldDataRow["ID"]);
            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            return objDataSet.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            Category objCategory = new Category();
            object objResult = objCategory.InternalExecuteScalar("SELECT COUNT(ID) FROM CATEGORY");
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// Unlike SelectToGridView, the condition covers only the single named field and uses one
        /// logic argument.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM CATEGORY WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            Category objCategory = new Category();
            object objResult = objCategory.InternalExecuteScalar(sb.ToString());
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// The limit and offset fragments are placed between SELECT and the column list, limit
        /// first. Whatever SQLFormat returns has to be valid at that position in the statement.
        /// </summary>
        public static List<Category> SelectLimited(int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");

            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));

            sb.Append("* FROM CATEGORY");

            Category objCategory = new Category();
            return objCategory.SelectInternal(new List<Category>(), sb.ToString()) as List<Category>;
        }

        /// <summary>
        /// Builds the same SELECT prefix as SelectLimited, then adds a SuperLike condition on one
        /// field.
        /// </summary>
        public static List<Category> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM CATEGORY WHERE ");

            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            Category objCategory = new Category();
            return objCategory.SelectInternal(new List<Category>(), sb.ToString()) as List<Category>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Category Insert(Category objCategory)
        {
            return (Category)objCategory.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Category Update(Category objCategory)
        {
            return (Category)objCategory.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Category objCategory)
        {
            objCategory.Delete();
        }

        /// <summary>
        /// The cache is cleared only after base.Insert returns. If the base call throws, the cached
        /// counts are left in place. The whole cache is emptied because a new row can change the
        /// count stored under any key.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Insert()
        {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Update()
        {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// As with Insert and Update, the cache is cleared only after the base delete succeeds.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        public static DataObjectRow Select(long lngCategoryId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" * ");
            sb.Append(" FROM ");
            sb.Append(" CATEGORY ");
            sb.Append(" WHERE ID=").Append(lngCategoryId);

            DataObjectRow objDataRow = DataObjectRow.SelectSingle(sb.ToString());
            return objDataRow;
        }

        /// <summary>
        /// Lock object shared by GetPagesCount and the write overrides. It guards every access to
        /// GetPagesCountCache.
        /// </summary>
        private static readonly object SyncObject = new object();

        /// <summary>
        /// Maps a key built from rowsPerPage, the find text and strProductType to a page count. The
        /// cache is static, so it is shared by all instances and threads.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// strProductType takes part only in the cache key; the query itself does not use it. For
        /// example, rowsPerPage 10, find "art" and type "X" give the key "10_art_X". The lock is
        /// released while the count query runs, so two threads that miss the same key can both run
        /// it, and the later store wins.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            string key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                    return GetPagesCountCache[key];
            }

            Category objCategory = new Category();
            StringBuilder sb = new StringBuilder();
            var fields = new[]
            {
                "DESCRIPTION"
            };
            sb.Append(" SELECT ");
            sb.Append(" COUNT(CAT.ID)");
            sb.Append(" FROM ");
            sb.Append(" CATEGORY CAT ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR,
                                                            SQLFormat.EnumSQLLogic.AND));
            string strSQL = sb.ToString();

            // The count query runs outside the lock, so a slow query does not block other cache
            // readers or writers.
            int rowsCount = Convert.ToInt32(objCategory.InternalExecuteScalar(strSQL));
            int pages = (int)DataObjectUtils.CalculatePagesCount(rowsCount, rowsPerPage);

            lock (SyncObject)
            {
                GetPagesCountCache[key] = pages;
            }

            return pages;
        }

        public static List<Category> SelectAll()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT CAT.* FROM CATEGORY CAT");
            return new Category().SelectInternal(new List<Category>(), sb.ToString()) as List<Category>;
        }

        /// <summary>
        /// An activity id of 0 returns every category. Any other id joins PRODUCT, so a category
        /// linked to several products of that activity is returned once for each of those products.
        /// </summary>
        public static List<Category> GetFromActivityId(long selectedActivityId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT CAT.* FROM CATEGORY CAT ");
            if (selectedActivityId != 0)
            {
                sb.AppendFormat("INNER JOIN PRODUCT PROD ON (PROD.CATEGORY_ID=CAT.ID) WHERE PROD.ACTIVITY_ID={0}", selectedActivityId);
            }

            return new Category().SelectInternal(new List<Category>(), sb.ToString()) as List<Category>;
        }

        /// <summary>
        /// The condition is built by SQLFormat.Like on the lower-case column name "description".
        /// </summary>
        public static List<Category> SelectByDescription(string strDescription)
        {
            var strSQL = @"SELECT * 
                          FROM CATEGORY 
                          WHERE " + SQLFormat.Like("description", strDescription);
            return new Category().SelectInternal(new List<Category>(), strSQL) as List<Category>;
        }        
    }
}
