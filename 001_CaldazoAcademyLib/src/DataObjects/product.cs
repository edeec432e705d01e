/*
 * Maps rows of the PRODUCT table onto the DataObject base, reading and writing each column through
 * the base indexer and giving a fixed fallback when a column is null. Static methods build SQL for
 * grid pages, page counts, single-row lookups, stock changes and merging duplicate products, then
 * run it through the base helpers. Some queries pass values through "?" placeholders, while others
 * build the number or search text into the SQL string. Page counts are kept in a static dictionary
 * guarded by SyncObject, and the Insert, Update and Delete overrides empty that dictionary after
 * each write made through this class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The ComponentModel DataObject attribute lets design-time data-source tools list this class,
    /// and they pick up the DataObjectMethod-tagged statics below as select, insert, update and
    /// delete methods.
    /// </summary>
    [DataObject]
    public class Product : DataObject
    {
        /// <summary>
        /// Binds the instance to the PRODUCT table. The static helpers create throwaway instances
        /// of this only to reach the base instance query methods.
        /// </summary>
        public Product()
            : base("PRODUCT", null)
        {}

        /// <summary>
        /// The transaction is assigned before SelectInternal so the load runs inside it. Because id
        /// is a long, the formatted SQL can only ever hold a number.
        /// </summary>
        public Product(long id, IDbTransaction transaction = null) : this()
        {
            Transaction = transaction;
            string strSql = string.Format("SELECT * FROM PRODUCT WHERE ID={0}", id);
            SelectInternal(strSql);
        }

        #region Properties

        /// <summary>
        /// Marked as the key field but not as an identity. Unlike the other getters, it converts
        /// directly and has no fallback value.
        /// </summary>
        [DataObjectField(true, false)]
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

        /// <summary>
        /// 0 is passed to DataConvert as the fallback, so a missing activity reads back as 0.
        /// </summary>
        [DataObjectField(false, false)]
        public long ActivityId
        {
            get
            {
                return DataConvert.ToInt64(this["ACTIVITY_ID"], 0);
            }
            set
            {
                this["ACTIVITY_ID"] = value;
            }
        }

        [DataObjectField(false, false)]
        public long CategoryId
        {
            get
            {
                return DataConvert.ToInt64(this["CATEGORY_ID"], 0);
            }
            set
            {
                this["CATEGORY_ID"] = value;
            }
        }

        [DataObjectField(false, false)]
        public string Description
        {
            get
            {
                return DataConvert.ToString(this["DESCRIPTION"], "");
            }
            set
            {
                this["DESCRIPTION"] = value;
            }
        }

        /// <summary>
        /// A null price reads as 0. The DBNull check is needed because Convert.ToDecimal cannot
        /// take DBNull.
        /// </summary>
        [DataObjectField(false, false)]
        public decimal ProductValue
        {
            get
            {
                if (this["PRODUCT_VALUE"] != DBNull.Value)
                {
                    return Convert.ToDecimal(this["PRODUCT_VALUE"]);
                }
                return 0;
            }
            set
            {
                this["PRODUCT_VALUE"] = value;
            }
        }

        /// <summary>
        /// Read-only because stock changes go through AddQuantity, which updates the column in SQL
        /// and writes a ProductHistory row.
        /// </summary>
        [DataObjectField(false, false)]
        public decimal Quantity
        {
            get
            {
                if (this["QUANTITY"] != DBNull.Value)
                    return Convert.ToDecimal(this["QUANTITY"]);
                return 0;
            }
        }

        [DataObjectField(false, false)]
        public int Frequency
        {
            get
            {
                if (this["FREQUENCY"] != DBNull.Value)
                {
                    return Convert.ToInt32(this["FREQUENCY"]);
                }
                return 0;
            }
            set
            {
                this["FREQUENCY"] = value;
            }
        }

        [DataObjectField(false, false)]
        public int FrequencyType
        {
            get
            {
                if (this["FREQUENCY_TYPE"] != DBNull.Value)
                {
                    return Convert.ToInt32(this["FREQUENCY_TYPE"]);
                }
                return 0;
            }
            set
            {
                this["FREQUENCY_TYPE"] = value;
            }
        }

        [DataObjectField(false, false)]
        public int ProductType
        {
            get
            {
                if (this["PRODUCT_TYPE"] != DBNull.Value)
                {
                    return Convert.ToInt32(this["PRODUCT_TYPE"]);
                }
                return 0;
            }
            set
            {
                this["PRODUCT_TYPE"] = value;
            }
        }

        [DataObjectField(false, false)]
        public string BarCode
        {
            get
            {
                return DataConvert.ToString(this["BARCODE"], "");
            }
            set
            {
                this["BARCODE"] = value;
            }
        }

        /// <summary>
        /// When the column is null this returns 1, not 0 as most other numeric getters here do.
        /// </summary>
        [DataObjectField(false, false)]
        public int ProductReleaseRule
        {
            get
            {
                if (this["PRODUCT_RELEASE_RULE"] != DBNull.Value)
                {
                    return Convert.ToInt32(this["PRODUCT_RELEASE_RULE"]);
                }
                return 1;
            }
            set
            {
                this["PRODUCT_RELEASE_RULE"] = value;
            }
        }

        /// <summary>
        /// Like ProductReleaseRule, a null column reads as 1 here, not 0.
        /// </summary>
        [DataObjectField(false, false)]
        public int MaintenanceDays
        {
            get
            {
                if (this["MAINTENANCE_DAYS"] != DBNull.Value)
                {
                    return Convert.ToInt32(this["MAINTENANCE_DAYS"]);
                }
                return 1;
            }
            set
            {
                this["MAINTENANCE_DAYS"] = value;
            }
        }

        /// <summary>
        /// This and the next two properties use lowercase column names and have no DataObjectField
        /// attribute, so design-time tools get no field metadata for them.
        /// </summary>
        public short ProductEnrollRule
        {
            get
            {
                return DataConvert.ToInt16(this["product_enroll_rule"], 0);
            }
            set
            {
                this["product_enroll_rule"] = value;
            }
        }

        public string IntelliReserved
        {
            get
            {
                return DataConvert.ToString(this["intelli_reserved"], "");
            }
            set
            {
                this["intelli_reserved"] = value;
            }
        }

        public short Status
        {
            get
            {
                return DataConvert.ToInt16(this["status"], 0);
            }
            set
            {
                this["status"] = value;
            }
        }



        #endregion Properties

        /// <summary>
        /// Gives the base class a blank instance of the concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Product();
        }

        /// <summary>
        /// Each call returns a fresh array. ID is both the only read-only field and the only key
        /// field.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new[] { "ID" }; }
        }
        protected override string[] PrimaryKeyFields
        {
            get { return new[] { "ID" }; }
        }

        #region Stored Procedures

        /// <summary>
        /// Same listing, but without the activity-only filter.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind, int productType, int status)
        {
            return SelectToGridView(offset, length, strFind, productType, status, false);
        }

        /// <summary>
        /// Builds one page of products with their category description and activity name. Limit and
        /// offset are placed right after SELECT, so paging comes from SQLFormat's syntax for the
        /// database. A productType or status of -1 (or lower) leaves that filter out. For example,
        /// productType 2 with status -1 adds only " AND PRODUCT_TYPE =  2". Rows are sorted by
        /// description.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind, int productType, int status, bool blnOnlyActivitiesProducts)
        {
            var objSql = new StringBuilder();

            // The P. prefix is needed because CATEGORY also has a DESCRIPTION column in this join.
            var strFields = new[] { "P.DESCRIPTION", "P.PRODUCT_VALUE"};



            objSql.Append(" SELECT ");
            objSql.Append(SQLFormat.Limit(length));
            objSql.Append(SQLFormat.OffSet(offset));
            objSql.Append(" P.*,C.DESCRIPTION AS CATEGORY_DESCRIPTION,A.NAME AS ACTIVITY_NAME  ");
            objSql.Append(" FROM ");
            objSql.Append(" PRODUCT P LEFT JOIN CATEGORY C  ON (C.ID=P.CATEGORY_ID)");
            objSql.Append("   LEFT JOIN ACTIVITY A  ON (A.ID=P.ACTIVITY_ID)");
            objSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            if (blnOnlyActivitiesProducts)
            {
                // Keeps products with a positive activity id, or with -2 exactly.
                objSql.Append(" AND ( p.activity_id > 0 or p.activity_id  = -2)");
            }
            if (productType > -1)
            {
                objSql.Append(" AND PRODUCT_TYPE =  " + productType);
            }
            if (status > -1)
            {
                objSql.Append(" AND STATUS =  " + status);
            }


            objSql.Append(" ORDER BY P.DESCRIPTION ASC ");

            DataSet objDs = DataSource(objSql.ToString());

            return objDs;
        }


        /// <summary>
        /// Results are cached per page size, search text, type and status until a product
        /// is inserted, updated or deleted through this class. The lock only guards the
        /// dictionary; two callers can both miss and run the count, and the later write wins with
        /// the same value.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, int productType, int status)
        {
            // Null and empty search text format the same way. For example, 20, null, -1, 1 and 20,
            // "", -1, 1 both give the key "20__-1_1" and share one entry.
            string strCacheControl = string.Format("{0}_{1}_{2}_{3}", rowsPerPage, find, productType, status);

            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(strCacheControl))
                {
                    return GetPagesCountCache[strCacheControl];
                }
            }
            // Created only to call the instance method InternalExecuteScalar.
            var prod = new Product();

            var objSql = new StringBuilder();

            // No prefix is needed because PRODUCT is the only table in this FROM.
            var strFields = new[] { "DESCRIPTION", "PRODUCT_VALUE" };

            objSql.Append(" SELECT ");
            objSql.Append(" COUNT(PRO.ID)");
            objSql.Append(" FROM ");
            objSql.Append(" PRODUCT PRO ");
            objSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            if (productType > -1)
            {
                objSql.Append(" AND PRODUCT_TYPE =  " + productType);
            }
            if (status > -1)
            {
                objSql.Append(" AND status =  " + status);
            }
            string sql = objSql.ToString();
            int maxRows = Convert.ToInt32(prod.InternalExecuteScalar(sql));
            // Turns the matching row count into a page count for the given page size.
            int intRetVal = (int)DataObjectUtils.CalculatePagesCount(maxRows, rowsPerPage);

            // This write happens after the query runs outside the lock. A write made through this
            // class between the read and this write can therefore leave a count from before that
            // change in the cache.
            lock (SyncObject)
            {

                GetPagesCountCache[strCacheControl] = intRetVal;
            }
            return intRetVal;

        }


        /// <summary>
        /// Looks up the row again by the ID held in the old row. A null ID becomes 0.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            long lngProduct = DataConvert.ToInt64(objOldDataRow["ID"], 0);
            return SelectRow(lngProduct);
        }

        public static DataRow SelectRow(long id)
        {
            // Uses the same joins as SelectToGridView, so the row has the same extra
            // CATEGORY_DESCRIPTION and ACTIVITY_NAME columns as the grid rows.
            string strSql = string.Format("SELECT P.*, C.DESCRIPTION AS CATEGORY_DESCRIPTION, A.NAME AS ACTIVITY_NAME FROM PRODUCT P LEFT JOIN CATEGORY C  ON (C.ID=P.CATEGORY_ID) LEFT JOIN ACTIVITY A  ON (A.ID=P.ACTIVITY_ID)  WHERE P.ID={0}", id);
            DataSet objDs = DataSource(strSql);
            // If no product has this id, Rows[0] throws IndexOutOfRangeException.
            return objDs.Tables[0].Rows[0];
        }

        /// <summary>
        /// Only the PRODUCT columns, without the joined names. A missing id throws at Rows[0] just
        /// as in SelectRow.
        /// </summary>
        public static DataRow GetRow(long id)
        {
            string strSql = string.Format("SELECT * FROM PRODUCT WHERE ID={0}", id);
            DataSet objDs = DataSource(strSql);
            return objDs.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            var p = new Product();
            Object obj = p.InternalExecuteScalar("SELECT COUNT(ID) FROM PRODUCT");
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Counts matches of the search expression on a single column, using the single-field
        /// SuperLike overload.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            var objSql = new StringBuilder();
            objSql.Append("SELECT COUNT(ID) FROM PRODUCT WHERE ");
            objSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var p = new Product();
            Object obj = p.InternalExecuteScalar(objSql.ToString());
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// No ORDER BY is used, so the row order across pages is up to the database.
        /// </summary>
        public static List<Product> SelectLimited(int offset, int limit)
        {
            var objSql = new StringBuilder();
            objSql.Append("SELECT ");
            objSql.Append(SQLFormat.Limit(limit));
            objSql.Append(SQLFormat.OffSet(offset));
            objSql.Append("* FROM PRODUCT");
            // The "as" cast gives null if SelectInternal returns anything other than the list it
            // was handed.
            return new Product().SelectInternal(new List<Product>(), objSql.ToString()) as List<Product>;
        }

        public static List<Product> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var objSql = new StringBuilder();
            objSql.Append("SELECT ");
            objSql.Append(" ").Append(SQLFormat.Limit(limit));
            objSql.Append(SQLFormat.OffSet(offset));
            objSql.Append("* FROM PRODUCT WHERE ");
            objSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Product().SelectInternal(new List<Product>(), objSql.ToString()) as List<Product>;
        }

        /// <summary>
        /// The MonthlyService constant is bound to the "?" placeholder, so monthly services are
        /// left out. The price comes back under the alias LIQUID_VALUE.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectExtraProducts()
        {
            var objSql = new StringBuilder();
            objSql.Append("SELECT P.ID AS ID, P.CATEGORY_ID, P.DESCRIPTION, P.BARCODE, P.QUANTITY, ");
            objSql.Append("P.PRODUCT_VALUE AS LIQUID_VALUE,p.product_type FROM PRODUCT P WHERE P.product_type <> ? ");
            return DataSource(objSql.ToString(), Constants.ProductType.MonthlyService);
        }


        /// <summary>
        /// There is no WHERE clause, so every product is returned, with the price again named
        /// LIQUID_VALUE.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectExtraAndMonthlyProducts()
        {
            var objSql = new StringBuilder();
            objSql.Append("SELECT P.ID AS ID, P.CATEGORY_ID, P.DESCRIPTION, ");
            objSql.Append("P.PRODUCT_VALUE AS LIQUID_VALUE,p.product_type FROM PRODUCT P  ");
            return DataSource(objSql.ToString());
        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Product> SelectAll()
        {
            return new Product().SelectInternal(new List<Product>(), "SELECT * FROM PRODUCT ORDER BY DESCRIPTION ") as List<Product>;
        }

        /// <summary>
        /// Runs the same parameterized query as SelectByActivityId.
        /// </summary>
        public static List<Product> SelectByActivity(long activityId)
        {
            return new Product().SelectInternal(new List<Product>(), "SELECT * FROM PRODUCT where activity_id=? ", activityId) as List<Product>;
        }

        /// <summary>
        /// The static wrappers for the data-source tools call the virtual instance methods, so the
        /// overrides below still clear the page-count cache.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Product Insert(Product t)
        {
            return (Product)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Product Update(Product t)
        {
            return (Product)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Product t)
        {
            t.Delete();
        }

        /// <summary>
        /// The cache is cleared only after base.Insert returns, so if the base throws, the cache
        /// stays as it was. All keys are dropped because one new row can change the count for any
        /// search combination.
        /// </summary>
        public override DataObject Insert()
        {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// Clears the whole cache for the same reason as Insert, since a changed description,
        /// value, type or status can move a row in or out of any cached count.
        /// </summary>
        public override DataObject Update()
        {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        /// <summary>
        /// Deleting one row can lower any cached count, so every entry is dropped.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Returns the products linked to one income through REL_INCOME_PRODUCT. A product linked
        /// more than once appears once per link.
        /// </summary>
        public static List<Product> GetFromIncome(long incomeId)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT P.* FROM PRODUCT P INNER JOIN REL_INCOME_PRODUCT RIP ON (P.ID=RIP.PRODUCT_ID) WHERE RIP.INCOME_ID = ?");
            List<Product> objList = new Product().SelectInternal(new List<Product>(), sb.ToString(), incomeId) as List<Product>;
            return objList;
        }

        /// <summary>
        /// Uses GetDuplications, which is ordered by description. Within each description group,
        /// the first product kept becomes the survivor. Each later product with the same activity
        /// and category has its income and scheme-item links moved to the survivor and is then
        /// deleted. For example, with ids 5 (activity 1, category 2), 7 (activity 1, category 2)
        /// and 9 (activity 3, category 2), 7 is merged into 5, and 9 becomes the new survivor.
        /// </summary>
        public static void FixDuplicatedProduct()
        {
            ILookup<string, Product> duplicated = GetDuplications().ToLookup(x => x.Description);

            // This placeholder is what the first product is compared against. Because different
            // groups have different descriptions, the first product of each later group always
            // fails the match and becomes the new survivor.
            Product last = new Product();
            last.Description = string.Empty;
            foreach (var g in duplicated)
            {
                foreach (Product p in g)
                {
                    if (p.Description == last.Description && p.ActivityId == last.ActivityId && p.CategoryId == last.CategoryId)
                    {
                        // Links are moved before the delete, so no REL_INCOME_PRODUCT or
                        // SCHEME_ITEM row is left pointing at the deleted id. Each Delete also
                        // clears the page-count cache through the override.
                        DataObjectRow.ExecuteNonQuery("UPDATE REL_INCOME_PRODUCT SET PRODUCT_ID = ? WHERE PRODUCT_ID = ? ", last.Id, p.Id);
                        DataObjectRow.ExecuteNonQuery("UPDATE SCHEME_ITEM SET PRODUCT_ID = ? WHERE PRODUCT_ID = ? ", last.Id, p.Id);

                        p.Delete();
                    }
                    else
                    {
                        last = p;
                    }
                }
            }

        }

        /// <summary>
        /// The subquery counts products per combination of activity, category, value, frequency and
        /// frequency type. Each product is then joined back to the groups with COUNTER above 1 on
        /// four of those columns, leaving out PRODUCT_VALUE. Equality joins never match NULL, so
        /// products with a null value in any joined column are not returned.
        /// </summary>
        public static List<Product> GetDuplications()
        {
            List<Product> objList = new Product().SelectInternal(new List<Product>(), @"SELECT PRODUCT.* FROM PRODUCT
                                        INNER JOIN
                                        (SELECT COUNT(ID) AS COUNTER, ACTIVITY_ID, CATEGORY_ID, PRODUCT_VALUE,FREQUENCY,FREQUENCY_TYPE

                                        FROM PRODUCT GROUP BY ACTIVITY_ID, CATEGORY_ID, PRODUCT_VALUE,FREQUENCY,FREQUENCY_TYPE) p

                                        ON PRODUCT.ACTIVITY_ID = p.ACTIVITY_ID
                                        AND PRODUCT.CATEGORY_ID = p.CATEGORY_ID
                                        AND PRODUCT.FREQUENCY = p.FREQUENCY
                                        AND PRODUCT.FREQUENCY_TYPE = p.FREQUENCY_TYPE

                                        WHERE p.COUNTER > 1 ORDER BY PRODUCT.DESCRIPTION") as List<Product>;
            return objList;
        }

        public static DataObjectRow SelectProductToControl(long lngProductId)
        {
            // Returns one row with the activity and category names joined in and the product id
            // bound as a parameter. The LEFT JOINs keep products that have no activity or
            // category.
            return SelectSingle("SELECT PRO.PRODUCT_TYPE,pro.activity_id,pro.status, pro.MAINTENANCE_DAYS, \r\n                                    PRO.DESCRIPTION AS DESCRIPTION, \r\n                                    AC.NAME AS ACTIVITY_NAME, PRO.PRODUCT_VALUE AS PRODUCT_VALUE, \r\n                                    CA.DESCRIPTION AS CATEGORY_NAME, PRO.FREQUENCY AS FREQUENCY, PRO.FREQUENCY_TYPE AS FREQUENCY_TYPE, PRO.BARCODE,\r\n                                    PRO.PRODUCT_RELEASE_RULE AS PRODUCT_RELEASE_RULE,PRO.PRODUCT_ENROLL_RULE\r\n                                    FROM PRODUCT PRO\r\n                                    LEFT JOIN ACTIVITY AC ON (AC.ID = PRO.ACTIVITY_ID)\r\n                                    LEFT JOIN CATEGORY CA ON (CA.ID = PRO.CATEGORY_ID)\r\n                                    WHERE PRO.ID = ? ", lngProductId);
        }

        /// <summary>
        /// Counts distinct pupils per product description over scheme links whose status is 10 or
        /// lower. The activity id is always passed as a parameter, but the "?" condition is added
        /// only when it is above 0.
        /// </summary>
        public static DataSet SelectPupilProductsByActivityId(long lngActivityId)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT COUNT(DISTINCT RPS.PUPIL_ID), COALESCE(PRO.DESCRIPTION, 'Sem plano') AS DESCRIPTION FROM REL_PUPIL_SCHEME RPS INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID = SCH.ID) INNER JOIN PRODUCT PRO ON (PRO.ID = SI.PRODUCT_ID) INNER JOIN ACTIVITY AC ON (AC.ID = PRO.ACTIVITY_ID) WHERE RPS.STATUS <= 10 ");

            if (lngActivityId > 0)
            {
                sb.Append("AND AC.ID = ?");
            }

            sb.Append("GROUP BY PRO.DESCRIPTION ");

            DataSet objDs = DataSource(sb.ToString(), lngActivityId);

            return objDs;
        }

        /// <summary>
        /// Returns an empty list without querying, since an empty list would leave the WHERE clause
        /// with nothing after it. For ids [3, 8], the SQL becomes "SELECT * FROM PRODUCT WHERE  id
        /// =3 or id =8". Each value is a long, so only numbers are written into the SQL text.
        /// </summary>
        internal static List<Product> SelectById(List<long> list)
        {
            if (list.Count == 0)
                return new List<Product>();

            string sql = "SELECT * FROM PRODUCT WHERE ";

            bool first = true;
            foreach (long l in list)
            {
                if (first)
                    sql = sql + " id =" + l;
                else sql = sql + " or id =" + l;

                first = false;
            }

            return new Product().SelectInternal(new List<Product>(), sql) as List<Product>;

        }

        internal static List<Product> SelectByActivityId(long lngActivityId)
        {
            string sql = "SELECT * FROM PRODUCT WHERE activity_id = ? ";

            return new Product().SelectInternal(new List<Product>(), sql, lngActivityId) as List<Product>;
        }

        /// <summary>
        /// Groups only by description, so this finds repeated names whatever their activity or
        /// category, which is a different rule from GetDuplications.
        /// </summary>
        internal static DataSet SelectDuplicates()
        {
            return DataSource(@"SELECT  COUNT(A.ID), A.description
                               FROM product A 
                               GROUP BY A.description
                               HAVING COUNT(A.ID)>1");
        }

        /// <summary>
        /// The description goes through SQLFormat.Like rather than a parameter. The two false
        /// arguments are passed as they stand.
        /// </summary>
        public static List<Product> SelectByDescription(string strDescription)
        {
            string strSql = @"SELECT * 
                          FROM product a 
                          WHERE " + SQLFormat.Like("a.description", strDescription, false, false);
            return new Product().SelectInternal(new List<Product>(), strSql) as List<Product>;
        }

        /// <summary>
        /// Moves history, income and scheme-item links from productId to mainProductId. It does not
        /// delete the productId row and does not clear the page-count cache.
        /// </summary>
        internal static void Union(long mainProductId, long productId)
        {
            DataObjectRow.ExecuteNonQuery("UPDATE HISTORY_PRODUCT SET PRODUCT_ID=? WHERE PRODUCT_ID=?", mainProductId, productId);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_INCOME_PRODUCT SET PRODUCT_ID=? WHERE PRODUCT_ID=?", mainProductId, productId);
            DataObjectRow.ExecuteNonQuery("UPDATE SCHEME_ITEM SET PRODUCT_ID=? WHERE PRODUCT_ID=?", mainProductId, productId);
        }

        public static List<Product> SelectByIntelliReserved(string intelliReserved)
        {
            return DataObject.SelectInternalList<Product>(null, "select * from product where intelli_reserved = ?", intelliReserved);
        }

        #endregion

        /// <summary>
        /// Writes a ProductHistory row, then changes stock in SQL, both in the caller's
        /// transaction. The previous quantity is read before the update, so the history row shows
        /// the stock before the change. For example, with stock 10 and quantity -3,
        /// PreviousQuantity is 10 and the column becomes 7. A negative quantity lowers stock.
        /// </summary>
        public static void AddQuantity(long productId, decimal quantity, long personId, long employeeId, IDbTransaction transaction, long dealId = -1, EnumExclusiveDeal exclusiveDeal = EnumExclusiveDeal.NotApplicable)
        {
            var ph = new ProductHistory {Transaction = transaction,
                EmployeeId = employeeId,
                ProductId = productId,
                PersonId = personId,
                ProductHistoryDate = DateTime.Now,
                Quantity = quantity,
                DealId = dealId,
                ExclusiveDeal = exclusiveDeal.To<int>(),
                PreviousQuantity = (DataConvert.ToDecimal(ExecuteScalar("Select quantity from product where id=?", transaction, productId)))};

            ph.Insert();

            // The increment is done in SQL, so it does not go through Update and leaves the
            // page-count cache untouched. The cached counts filter on no column that this changes.
            ExecuteNonQuery("update product p set p.quantity = p.quantity+? where p.id=?", transaction, quantity, productId);
        }

        /// <summary>
        /// Returns the id of the product described as 'Outros', creating it in the given
        /// transaction when the lookup gives 0 or less. A null result becomes 0 through
        /// DataConvert.
        /// </summary>
        internal static long GetOthersId(IDbTransaction transaction)
        {
            long lngId = DataConvert.ToInt64(ExecuteScalar("select id from product where description = 'Outros'", transaction), 0);

            if (lngId <= 0)
            {
                var newProd = new Product
                {
                    Description = "Outros",
                    ProductValue = 0,
                    ProductType = Constants.ProductType.SimpleProduct,
                    Transaction = transaction
                };

                // The Insert override also clears the page-count cache. Reading Id right after it
                // depends on Insert having filled ID on this instance.
                newProd.Insert();
                return newProd.Id;
            }
            return lngId;
        }

        /// <summary>
        /// The code is written into the SQL as a numeric literal, although BarCode is read as a
        /// string. The instance is returned whether or not a row matched, so the result is never
        /// null.
        /// </summary>
        public static Product GetByBarCode(long code)
        {
            var objProduct = new Product();
            var objSql = new StringBuilder();
            objSql.Append("SELECT * FROM PRODUCT");
            objSql.Append(" WHERE BARCODE=" + code);            
            objProduct.SelectInternal(objSql.ToString());

            return objProduct;
        }
        /// <summary>
        /// Only guards GetPagesCountCache. Queries run outside this lock.
        /// </summary>
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Static, so it is shared by all threads and instances. It gains one entry for each
        /// distinct page size, search text, type and status combination, and it is emptied only by
        /// Insert, Update or Delete made through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

       }


}
