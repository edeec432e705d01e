/*
 * Discount records in the DISCOUNT table are read and written through the base DataObject's column
 * indexer, with each property mapping to one column by name. The static methods build SQL text and
 * run it through SelectInternal, InternalExecuteScalar or DataObjectRow.DataSource.
 * SelectToGridView and SelectRow(long) also left-join PRODUCT to report the product description
 * and a discounted FINAL_VALUE. GetPagesCount memoizes its result in a static dictionary guarded
 * by SyncObject. The Insert, Update and Delete overrides empty that dictionary after each
 * successful write, so counts are recomputed on the next call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using DatabaseLib = Bridevan.Biblioteca.DatabaseLib;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Discount : DatabaseLib.DataObject.DataObject
    {

        #region errado

        /// <summary>
        /// Lock guarding every read and write of GetPagesCountCache, because the dictionary is
        /// static and shared by all callers.
        /// </summary>
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Maps "rows_find_type" keys to page counts. Entries are cleared when a discount is
        /// inserted, updated or deleted through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        public Discount()
            : base(@"DISCOUNT")
        {
        }

        /// <summary>
        /// Loads the row with the given id into this new instance by running the query through the
        /// base SelectInternal.
        /// </summary>
        public Discount(long id): this()
        {
            string strSQL = string.Format("SELECT * FROM DISCOUNT WHERE ID={0}", id);
            SelectInternal(strSQL);
        }

        #region Properties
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
                // A NULL description reads as an empty string, so callers never receive DBNull or
                // null.
                if (this[@"DESCRIPTION"] != DBNull.Value)
                    return this[@"DESCRIPTION"].ToString();
                else
                    return string.Empty;
            }
            set { this[@"DESCRIPTION"] = value; }
        }

        [DataObjectField(false)]
        public Decimal DiscountValue
        {
            get { return DataConvert.ToDecimal(this["DISCOUNT_VALUE"]); }
            set { this["DISCOUNT_VALUE"] = value; }
        }

        public int Impact
        {
            get
            {
                // A NULL impact reads as 0, which matches none of the impact codes 1, 2 or 3 used
                // by the DiscountRule queries.
                if (this[@"IMPACT"] == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt32(this[@"IMPACT"]);
            }
            set
            {
                this["IMPACT"] = value;
            }
        }

        public long ProductId
        {
            get { return DataConvert.ToInt64(this["product_id"]); }
            set { this["product_id"] = value; }
        }

        #endregion

        public override DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Discount();
        }

        /// <summary>
        /// ID is listed both as read-only and as the only primary key field for the base class.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            { return new string[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long productId = -1)
        {
            StringBuilder objSQL = new StringBuilder();
            List<object> arrParamns=new List<object>();
            string[] arrColumns = new string[] { "d.DESCRIPTION", "d.DISCOUNT_VALUE", "d.IMPACT" };
            // FINAL_VALUE treats DISCOUNT_VALUE as a percentage of PRODUCT_VALUE, so a product
            // value of 200 with a discount of 15 gives 200 - 200*15/100 = 170. Because of the LEFT
            // JOIN, a discount without a matching product still appears, with NULL product
            // columns.
            objSQL.Append(" SELECT d.*,(p.PRODUCT_VALUE -  p.PRODUCT_VALUE*d.DISCOUNT_VALUE/100) AS FINAL_VALUE, p.DESCRIPTION as PRODUCT_DESC ");
            objSQL.Append(" FROM ");
            objSQL.Append(" DISCOUNT d ");
            objSQL.Append(" LEFT JOIN PRODUCT p ON (p.ID=d.PRODUCT_ID) ");
            // SuperLike builds the search condition over the three listed columns, combined with
            // the OR and AND logic arguments.
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrColumns, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            // The default productId of -1, or any value of zero or less, skips this filter. A
            // positive id restricts rows to that product and to impact 2, passed as the two ?
            // parameters in order.
            if (productId > 0)
            {
                objSQL.Append(" AND d.PRODUCT_ID=? AND d.impact=? ");
                arrParamns.Add(productId);
                arrParamns.Add(2);
            }

            return DatabaseLib.DataObject.DataObjectRow.DataSource(objSQL.ToString(), arrParamns.ToArray());
        }

        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // The cache key joins all three arguments, so rowsPerPage 10, find "abc" and type "x"
            // give "10_abc_x". Each distinct combination is cached separately.
            string strKeyCache = string.Format(@"{0}_{1}_{2}",rowsPerPage,find,strProductType);

            // A cache hit returns without touching the database. The lock is released before the
            // query runs, so concurrent misses on the same key may each run the count, and the
            // last write wins.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(strKeyCache))
                    return GetPagesCountCache[strKeyCache];
            }

            Discount discount = new Discount();
            StringBuilder objSQL = new StringBuilder();            
            string[] arrColumns = new string[] { "DESCRIPTION", "DISCOUNT_VALUE" };
            objSQL.Append(" SELECT ");
            objSQL.Append(" COUNT(DIS.ID)");
            objSQL.Append(" FROM ");
            objSQL.Append(" DISCOUNT DIS ");
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrColumns, find,SQLFormat.EnumSQLLogic.OR,SQLFormat.EnumSQLLogic.AND));

            string strSql = objSQL.ToString();

            // InternalExecuteScalar is an instance method, so a throwaway Discount supplies the
            // table context for the COUNT query.
            int intCount = System.Convert.ToInt32(discount.InternalExecuteScalar(strSql));
            
            int pages= (int)DataObjectUtils.CalculatePagesCount(intCount, rowsPerPage);

            lock (SyncObject)
            {
                GetPagesCountCache[strKeyCache] = pages;
            }

            return pages;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the row by the "id" column of the passed row, so the result carries current
            // database values and the joined product columns.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["id"]));
        }

        public static int GetCount()
        {
            object obj = (new Discount()).InternalExecuteScalar("SELECT COUNT(ID) FROM DISCOUNT");
            return Convert.ToInt32(obj);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT COUNT(ID) FROM Discount WHERE ");
            sbSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            object obj = (new Discount()).InternalExecuteScalar(sbSQL.ToString());
            return Convert.ToInt32(obj);
        }

        public static List<Discount> SelectLimited(int offset, int limit)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            // Limit and OffSet fragments are placed between SELECT and the column list, so the SQL
            // dialect must accept row limits in that position.
            strSql.Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM Discount");

            return new Discount().SelectInternal(new List<Discount>(), strSql.ToString()) as List<Discount>;
        }

        public static List<Discount> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append(" ").Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM Discount WHERE ");
            strSql.Append(SQLFormat.SuperLike(strField, strFindExpression));


            return new Discount().SelectInternal(new List<Discount>(), strSql.ToString()) as List<Discount>;
        }

        #region CRUD STANDARD

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Discount> SelectAll()
        {
            // SelectInternal fills the supplied list, and its result is cast back to
            // List<Discount>.
            return new Discount().SelectInternal(new List<Discount>(), "SELECT * FROM DISCOUNT") as List<Discount>;
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Discount> SelectAll(long lngID)
        {
            return new Discount().SelectInternal(new List<Discount>(), "SELECT * FROM DISCOUNT WHERE ID=" + lngID.ToString()) as List<Discount>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Discount Insert(Discount t)
        {
            return (Discount)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Discount Update(Discount t)
        {
            return (Discount)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Discount t)
        {
            t.Delete();
        }

        /// <summary>
        /// The cache is cleared only after base.Insert returns. If the base call throws, cached
        /// page counts stay as they were.
        /// </summary>
        public override DatabaseLib.DataObject.DataObject Insert()
        {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DatabaseLib.DataObject.DataObject Update()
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

        public static DatabaseLib.DataObject.DataObjectRow Select(long lngAccordId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append(" *");
            strSql.Append(" FROM");
            strSql.Append(" DISCOUNT");
            strSql.Append(" WHERE ID = ").Append(lngAccordId);

            // SelectSingle returns a single generic DataObjectRow rather than a Discount instance.
            DatabaseLib.DataObject.DataObjectRow db = DatabaseLib.DataObject.DataObjectRow.SelectSingle(strSql.ToString());
            return db;
        }


        #endregion

        #region More Methods

        public static Discount GetByDescription(string description)
        {
            Discount discount = new Discount();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM DISCOUNT R WHERE ").Append(SQLFormat.Like("r.DESCRIPTION", description));
            discount.SelectInternal(strSql.ToString());
            return discount;
        }

        internal static List<Discount> SelectByImpact(int intImpact)
        {
            // The impact is passed as the ? parameter instead of being formatted into the SQL.
            return new Discount().SelectInternal(new List<Discount>(), "SELECT * FROM DISCOUNT WHERE IMPACT = ?", intImpact) as List<Discount>;
        }

        #endregion 

		public static DataRow SelectRow(long id) {
			string strSql = string.Format(@"SELECT d.*,(p.PRODUCT_VALUE -  p.PRODUCT_VALUE*d.DISCOUNT_VALUE/100) AS FINAL_VALUE, p.DESCRIPTION as PRODUCT_DESC FROM DISCOUNT d LEFT JOIN PRODUCT p ON (p.ID=d.PRODUCT_ID) WHERE d.id={0}",id);            
			DataSet ds = DataObjectRow.DataSource(strSql);
			// Takes the first row of the first table, so an id with no matching discount throws
			// IndexOutOfRangeException.
			return ds.Tables[0].Rows[0];
		}

        #endregion

       
    }
}
