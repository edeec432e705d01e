/*
 * Maps rows of the contact_nature table to objects with Id, Description and Status, stored through
 * the indexer inherited from DataObject. Static methods build SQL text and run it through
 * DataSource, InternalExecuteScalar or SelectInternal, returning DataSets, rows, counts or lists.
 * Page counts are cached per argument combination in a static dictionary guarded by SyncObject.
 * The overridden Insert, Update and Delete clear that cache after the base call, so later counts
 * are recomputed, and the static Insert, Update and Delete wrappers go through these overrides.
 */
using System;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects 
{
	/// <summary>
	/// This object represents the properties and methods of a ContactNature.
	/// </summary>
	[DataObject(true)]
	public class ContactNature : DataObject
	{
		
		#region General Methods

		public ContactNature() : base("contact_nature") {}
		/// <summary>
		/// Loads the row whose id equals lngID into this instance; the id is a long, so it is
		/// written into the SQL as a plain number.
		/// </summary>
		public ContactNature(long lngID) : this()
		{
			string strSql = string.Format("SELECT * FROM contact_nature WHERE id={0}", lngID);
			this.SelectInternal(strSql);
		}
		
		#endregion
		
		#region Public Properties
		
		[DataObjectField(true, false)]
		public long Id
		{
			// Convert.ToInt64 returns 0 for a null value and throws if the stored value cannot be
			// converted to a long.
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}
		[DataObjectField(false, false)]
		public string Description
		{
			get { return DataConvert.ToString(this["description"], ""); }
			set { this["description"] = value; }
		}
		[DataObjectField(true, false)]
		public int Status
		{
			get { return Convert.ToInt32(this["status"]); }
			set { this["status"] = value; }
		}
		#endregion

		#region Public Methods
        public override DataObject CreateNew()
        {
            return new ContactNature();
        }
        /// <summary>
        /// ReadOnlyFields and PrimaryKeyFields both name the id column, and each access builds a
        /// new array.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new[] { 
			"id"
			};
            }
        }
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new[] { 
			"id"
			};
            }
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] strField = new string[] { "description" };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" contact_nature ");
            // The WHERE clause comes entirely from SuperLike over the description column, so the
            // rows returned depend on how it turns strFind into conditions.
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strField,
                strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            strSQL.Append(" ORDER BY description ASC ");

            DataSet ds = DataSource(strSQL.ToString());

            return ds;
        }

        /// <summary>
        /// Shared by every caller in the process and keyed by the formatted arguments of
        /// GetPagesCount; Insert, Update and Delete empty it whole, because any change to the table
        /// can alter any count.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        private static readonly object SyncObject = new object();

        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // For example, rowsPerPage 20, find "abc" and strProductType "x" give the key
            // "20_abc_x", so each distinct combination is cached separately.
            string strKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            // The lock covers only the lookup, so the database query runs unlocked. Two threads
            // missing the same key can both query, and the later write stores its result.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(strKey))
                {
                    return GetPagesCountCache[strKey];
                }
            }
            ContactNature obj = new ContactNature();
            StringBuilder sb = new StringBuilder();
            string[] strField = new String[] { "description" };
            sb.Append(" SELECT ");
            sb.Append(" COUNT(CMT.ID)");
            sb.Append(" FROM ");
            sb.Append(" contact_nature CMT ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(strField,
                find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            string strSQL = sb.ToString();
            // The count uses the same SuperLike filter as SelectToGridView, so the page count
            // matches the rows that method returns.
            int count = Convert.ToInt32(obj.InternalExecuteScalar(strSQL));

            int pages = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);

            lock (SyncObject)
            {
                GetPagesCountCache[strKey] = pages;
            }

            return pages;
        }

		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Re-reads the row by the id of the row passed in. If no row matches, Rows[0] throws
			// IndexOutOfRangeException.
			string strSql = String.Format("SELECT * FROM contact_nature WHERE id={0}", objOldDataRow["id"]);
            DataSet ds = DataSource(strSql);
		    return ds.Tables[0].Rows[0];
		}

        public static int GetCount()
        {
            string strSQL = "SELECT COUNT(ID) FROM contact_nature";

            object ret = new ContactNature().InternalExecuteScalar(strSQL);
            return Convert.ToInt32(ret);
        }
        public static int GetCount(string strField, string strFindExpression)
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append("SELECT COUNT(ID) FROM contact_nature WHERE ");
	            sb.Append( SQLFormat.SuperLike(strField, strFindExpression));
            
	            object ret = new ContactNature().InternalExecuteScalar(sb.ToString());
	            return Convert.ToInt32(ret);
	        }	
	        public static List<ContactNature> SelectLimited(int offset, int limit)
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append("SELECT ");
	            // The limit and offset fragments are placed between SELECT and the column list,
	            // followed directly by "*".
	            sb.Append(SQLFormat.Limit(limit));
	            sb.Append(SQLFormat.OffSet(offset));
	            sb.Append("* FROM contact_nature");
            
	            // SelectInternal fills the list it is given; the as cast yields null if the
	            // returned object is not a List<ContactNature>.
	            return new ContactNature().SelectInternal( new List<ContactNature>(), sb.ToString()) as List<ContactNature>;
	        }
	        public static List<ContactNature> SelectWhere(string strField, string strFindExpression, int offset, int limit)
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append("SELECT ");
                sb.Append(" " + SQLFormat.Limit(limit));
	            sb.Append(SQLFormat.OffSet(offset));
	            sb.Append("* FROM contact_nature WHERE ");
	            // Unlike SelectToGridView, this uses the two-argument SuperLike on the single
	            // field named by the caller.
	            sb.Append(SQLFormat.SuperLike(strField, strFindExpression));

	            return new ContactNature().SelectInternal( new List<ContactNature>(), sb.ToString()) as List<ContactNature>;
	        }	
		#endregion

		#region Static Methods
		
		[System.ComponentModel.DataObjectMethod(DataObjectMethodType.Insert)]
		public static ContactNature Insert(ContactNature obj)
		{
			return (ContactNature)obj.Insert();
		}
		
		[System.ComponentModel.DataObjectMethod(DataObjectMethodType.Update)]
		public static ContactNature Update(ContactNature obj)
		{
			return (ContactNature)obj.Update();
		}
		
		[System.ComponentModel.DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(ContactNature obj)
		{
			obj.Delete();
		}

		public override DataObject Insert()
		{
			// The cache is cleared only after the base call returns; if the base insert throws,
			// the cached counts are left as they were.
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
		
		/// <summary>
		/// Returns a DataObjectRow built by SelectSingle rather than a ContactNature instance.
		/// </summary>
		public static DataObjectRow Select(Int64 contact_natureId)
		{
			StringBuilder strQuery = new StringBuilder();
			strQuery.Append(" SELECT ");
			strQuery.Append(" * ");
			strQuery.Append(" FROM ");
			strQuery.Append(" contact_nature ");
			strQuery.Append(" WHERE ID = ").Append(contact_natureId);

			DataObjectRow ret = DataObjectRow.SelectSingle(strQuery.ToString());
			return ret;
		}
		public static List<ContactNature> SelectAll()
		{
			StringBuilder strQuery = new StringBuilder();
			// The rows are ordered by description, the same order SelectToGridView uses.
			strQuery.Append("SELECT CMT.* FROM contact_nature CMT ORDER BY CMT.description ASC");
			
			return new ContactNature().SelectInternal( new List<ContactNature>(), strQuery.ToString()) as List<ContactNature>;
		}

        /// <summary>
        /// Returns a new object whether or not the query found a row, so the result is never null
        /// and callers cannot use null to detect a miss.
        /// </summary>
        public static ContactNature GetByDescription(string description)
        {
            ContactNature obj = new ContactNature();
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("SELECT * FROM contact_nature CMT WHERE {0}  ",
                SQLFormat.Like("CMT.description", description, false)));

            obj.SelectInternal(sb.ToString());

            return obj;
        }
        internal static List<ContactNature> SelectByName(string strName)
        {
            // Uses the same Like call as GetByDescription but returns every matching row as a list
            // instead of loading one object.
            var strSQL = @"SELECT * 
                          FROM contact_nature cmt 
                          WHERE " + SQLFormat.Like("cmt.description", strName, false);

            return new ContactNature().SelectInternal(new List<ContactNature>(), strSQL) as List<ContactNature>;
        }
		
		#endregion
	}
}
