/*
 * Maps rows of the Accord table to objects through the base DataObject indexer, where each
 * property reads one column and substitutes an empty string or zero when the column is null.
 * Instance constructors load one row, by id or by name, through SelectInternal. Static helpers
 * build SQL text and return DataSets, single rows, lists or counts. GetPagesCount keeps page
 * counts in a static dictionary that all threads share under SyncObject, and the overridden
 * Insert, Update and Delete empty it after the base call so later counts are queried again.
 * GetAccordFromPercentage looks up a discount and inserts a new row when none matches.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.DataObjects
{
	/// <summary>
	/// DataObject for table Accord.<br/> 
	/// </summary>
	[System.ComponentModel.DataObject]
	public class Accord : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
        /// <summary>
        /// Guards every read and write of GetPagesCountCache, which is static and so shared by
        /// concurrent callers.
        /// </summary>
        private static readonly object SyncObject = new object();

        /// <summary>
        /// Page counts keyed by rows-per-page, search text and product type. Entries are cleared
        /// when rows are inserted, updated or deleted through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

		#region Properties

		#region Id
		[System.ComponentModel.DataObjectField(true, false, false)]
		public Int64 Id
		{
			// GetAccordFromPercentage reads 0 here as meaning that no row was loaded.
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}
		#endregion

		#region Name
		/// <summary>
		/// field for NAME<br/> 
		/// CHAR(30)<br/> 
		/// Can Be DbNull.
		/// </summary>
		[System.ComponentModel.DataObjectField(false, false, false)]
		public String Name
		{
			get
			{
				// A null NAME column reads as an empty string, so callers never receive DBNull;
				// the setter stores whatever it is given.
				if (this["NAME"] == DBNull.Value) return "";
				return (String)this["NAME"];
			}
			set { this["NAME"] = value; }
		}
		#endregion

        #region Impact

        public Int32 Impact
        {
            get
            {
                // DataConvert is passed 0 as the default, which the getter falls back to when the
                // impact column gives no integer.
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(this["impact"], 0);
            }
            set { this["IMPACT"] = value; }
        }

        #endregion

        #region AccordRule
        
        public Int32 AccordRule
        {
            get
            {
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(this["accord_rule"], 0);
            }
            set { this["accord_rule"] = value; }
        }

        #endregion

        #region ProductClassId
        
        public long ProductClassId
        {
            get
            {
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(this["product_class_id"], 0);
            }
            set { this["product_class_id"] = value; }
        }

        #endregion

        #region ProductId
        
        public long ProductId
        {
            get
            {
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(this["product_id"], 0);
            }
            set { this["product_id"] = value; }
        }

        #endregion

        #region Desconto
        /// <summary>
        /// field for DISCOUNT<br/> 
        /// DECIMAL(10, 2)<br/> 
        /// Can Be DbNull.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false, false)]
        public Decimal Discount
        {
            get
            {
                // A null DISCOUNT reads as 0, so a row without a discount looks the same to
                // callers as a row with an explicit 0.
                if (this["DISCOUNT"] == DBNull.Value) return new Decimal(0);
                return Convert.ToDecimal(this["DISCOUNT"]);
            }
            set { this["DISCOUNT"] = value; }
        }
		#endregion

		#endregion

		#region Constructors
		/// <summary>
		/// Simple constructor for when calling from a GUI builder, don't use
		/// for real data access
		/// </summary>
		public Accord():base("Accord",null)
		{
		}

		/// <summary>
		/// Loads the Accord with the given id.<br/> 
		/// </summary>
		public Accord(Int64 lngID, IDbTransaction transaction = null) : this()
		{
		    // Transaction is set before SelectInternal runs, so the load uses the caller's
		    // transaction when one is passed.
		    this.Transaction = transaction;
		    // The id is a long formatted into the SQL text, so only a number can reach the query.
		    string strSQL=String.Format("SELECT * FROM Accord WHERE id={0}",lngID);
			this.SelectInternal(strSQL);
		}

        public Accord(string strName)
            : this()
        {
            // The name is bound to the positional ? parameter rather than placed in the SQL text.
            string strSQL = "SELECT * FROM Accord WHERE Name=?";
            this.SelectInternal(strSQL, strName);

        }

		#endregion

		#region Abstract methods

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Accord();
        }

        protected override string[] ReadOnlyFields
		{
			get
			{
				return new[]{"id" };
			}
		}

		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new[] { "id" };
			}
		}

		#endregion

		#region SelectToGridView

		#region SelectToGridView
		/// <summary>
		/// Select grid.<br/> 
		/// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
            StringBuilder strSQL = new StringBuilder();
            string[] fields = { "NAME" };
		    
            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" Accord ");
            // SQLFormat.SuperLike turns strFind into the WHERE condition over NAME, with OR and
            // AND passed as its two combining modes.
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
		    return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(strSQL.ToString());
		}

		#endregion

		#endregion

		#region GetPagesCount
        /// <summary>
        /// Pages count.<br/> 
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // The key combines all three arguments: 10 rows, find "ab" and type "X" give
            // "10_ab_X". A null find or type formats as empty, so null and "" share one entry.
            string key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            // The lock covers only the lookup and not the COUNT query, so concurrent misses on one
            // key each run the query and each store their result.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                    return GetPagesCountCache[key];
            }
            // A new instance is created only because InternalExecuteScalar is an instance member.
            Accord a = new Accord();
            StringBuilder sb = new StringBuilder();
            string[] fields = { "NAME" };

            sb.Append(" SELECT ");
            sb.Append(" COUNT(ACC.ID)");
            sb.Append(" FROM ");
            sb.Append(" ACCORD ACC ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            string SQL = sb.ToString();
            int total = Convert.ToInt32(a.InternalExecuteScalar(SQL));
            // CalculatePagesCount turns the row total into a page count; the explicit cast shows
            // that its result is not an int.
            int count = (int)DataObjectUtils.CalculatePagesCount(total, rowsPerPage);

            lock (SyncObject)
                GetPagesCountCache[key] = count;
            return count;
        }

        #endregion

		#region Select

		/// <summary>
		/// Select.<br/> 
		/// </summary>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Reloads the current database state of the row named by objOldDataRow["id"]. Rows[0]
			// throws IndexOutOfRangeException when no row has that id any more.
			string strSql=string.Format("SELECT * FROM Accord WHERE id={0}",objOldDataRow["id"]);
			DataSet ds=Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(strSql);
			return ds.Tables[0].Rows[0];
		}
		#endregion

		#region GetQuantity

		/// <summary>
		/// Returns the count of this table rows
		/// </summary>
		public static int GetCount()
		{
            Accord a = new Accord();
			// Counts every row with no filter and without using the page-count cache.
			object obj= a.InternalExecuteScalar("SELECT COUNT(ID) FROM Accord");
			return Convert.ToInt32(obj);
		}

		/// <summary>
		/// Returns the rows count for a determined condition
		/// </summary>
		public static int GetCount(string strField, string strFindExpression)
		{
			var strSQL=new StringBuilder();
			strSQL.Append("SELECT COUNT(ID) FROM Accord WHERE ");
			// Uses the single-field overload of SuperLike and combines its terms with AND.
			strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND) );

            Accord a = new Accord();
			object obj= a.InternalExecuteScalar(strSQL.ToString());
			return Convert.ToInt32(obj);
		}

		#endregion

		#region SelectLimited
		/// <summary>
		/// Select with limit.<br/> 
		/// </summary>
		public static List<Accord> SelectLimited(int offset, int limit)
		{
			var strSQL=new StringBuilder();
			strSQL.Append("SELECT ");
			// The limit and offset fragments go between SELECT and the column list, and "* FROM
			// Accord" follows them directly, so each fragment must carry its own trailing space.
			strSQL.Append(SQLFormat.Limit(limit));
			strSQL.Append(SQLFormat.OffSet(offset));
			strSQL.Append("* FROM Accord");
            // SelectInternal fills the list passed in with one Accord per row, and the list is
            // cast back on return.
            return new Accord().SelectInternal(new List<Accord>(), strSQL.ToString()
				) as List<Accord>;
		}
		#endregion

		#region SelectWhere
		/// <summary>
		/// Select with limit and where expression<br/> 
		/// </summary>
		public static List<Accord> SelectWhere(string strField, string strFindExpression, int offset, int limit)
		{
            StringBuilder strSQL = new StringBuilder(); 
            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
			strSQL.Append(SQLFormat.OffSet(offset));
			strSQL.Append("* FROM Accord WHERE ");
			strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			return new Accord().SelectInternal(new List<Accord>(),
				strSQL.ToString()) as List<Accord>;
		}

		#endregion

		#region SelectAll
        [DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Accord> SelectAll()
		{
			return new Accord().SelectInternal(new List<Accord>(),
				"select * from Accord") as List<Accord>;
		}
        [DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Accord> SelectAll(Int64 lngID)
		{
			return new Accord().SelectInternal(new List<Accord>(),
				"select * from Accord where id="+lngID.ToString(CultureInfo.InvariantCulture)) as List<Accord>;
		}

		#endregion

		#region Insert/Update/Delete

        [DataObjectMethod(DataObjectMethodType.Insert)]
		public static Accord Insert(Accord t)
		{
			// This calls the overridden instance Insert, so the page-count cache is cleared as
			// well. The cast requires the object that base.Insert returns to be an Accord.
			return (Accord)t.Insert();
		}

        [DataObjectMethod(DataObjectMethodType.Update)]
		public static Accord Update(Accord t)
		{
			return (Accord)t.Update();
		}

        [DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(Accord t)
		{
			t.Delete();
		}

		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Insert()
		{
			var result = base.Insert();
			// The cache is cleared only after base.Insert returns, so an insert that throws leaves
			// it untouched. A successful insert drops every cached count, whatever its key,
			// because any row change can alter the totals.
			lock (SyncObject) GetPagesCountCache.Clear();
			return result;
		}

		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Update()
		{
			var result = base.Update();
			lock (SyncObject) GetPagesCountCache.Clear();
			return result;
		}

		public override void Delete()
		{
			base.Delete();
			// As with Insert, the cache is cleared only once the base delete has completed.
			lock (SyncObject) GetPagesCountCache.Clear();
		}

		#endregion

        /// <summary>
        /// Desconto fixo vinculado a um percentual.
        /// </summary>
        public static Accord GetAccordFromPercentage(decimal percentage)
        {
            Accord dataObject = new Accord();

            StringBuilder strSQL = new StringBuilder();
            // Matches on exact DISCOUNT equality, with the percentage bound to the ? parameter.
            strSQL.Append("SELECT * FROM ACCORD AC WHERE AC.DISCOUNT=?;  ");

            dataObject.SelectInternal(strSQL.ToString(), percentage);
            
            // Id stays 0 when no row matched. A percentage of 15 with no match inserts a row named
            // "Desconto de 15%" with Discount 15. A zero or negative percentage never creates a
            // row, so the caller gets back the unloaded Accord.
            if (dataObject.Id == 0 && percentage > 0)
            {
                dataObject = new Accord()
                                 {
                                     Name = string.Format("Desconto de {0}%", percentage),
                                     Discount = percentage
                                 };
                // This goes through the override, so page counts are cleared. The return value of
                // Insert is discarded, and the object that was built is the one returned.
                dataObject.Insert();
            }
            return dataObject;
        }

        /// <summary>
        /// Select one row.<br/> 
        /// </summary>
        public static Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow Select(Int64 lngAccordId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" *");
            strSQL.Append(" FROM");
            strSQL.Append(" Accord");
            // The id is appended to the SQL text as a number.
            strSQL.Append(" WHERE id = ").Append(lngAccordId);

            try
            {
                return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Select grid.<br/> 
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet GetAccordNamesReport(long accordId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(PUPIL.ID), ACCORD.NAME ");
            strSQL.Append("FROM PUPIL ");
            strSQL.Append("INNER JOIN PERSON ON PERSON.ID = PUPIL.PERSON_ID ");
            strSQL.Append("INNER JOIN ACCORD ON ACCORD.ID = PUPIL.ACCORD_ID ");

            // An accordId of 0 or less reports every accord; a positive id adds a ? placeholder
            // that filters to that accord.
            if(accordId > 0)
            {
                strSQL.Append("WHERE ACCORD.ID = ? ");
            }

            // Grouping is by NAME alone, so accords that share a name are counted together. The
            // result has one row per name with its pupil count.
            strSQL.Append("GROUP BY ACCORD.NAME ");
            return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(strSQL.ToString(), accordId);
        }

        #region SelectByName
        #region SelectToGridView
        /// <summary>
        /// Pesquisar por nome.<br/> 
        /// </summary>
        public static List<Accord> SelectByName(string strName)
        {
            //"j%" ou {"%w%","a%"}
            string strSQL = @"SELECT * 
                          FROM accord a 
                          WHERE " + SQLFormat.Like("a.name", strName, false, false);

            // No ORDER BY is applied, so rows come back in whatever order the database returns
            // them.
            return new Accord().SelectInternal(new List<Accord>(), strSQL) as List<Accord>;
        }
        #endregion

        #endregion

        public string ShortName
        {
            get
            {
                // A missing or null short_name column reads as an empty string.
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(this["short_name"], "");
            }
            set { this["short_name"] = value; }
        }
    }
}
