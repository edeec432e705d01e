/*
 * Maps the ACCESS_PROFILE table onto a DataObject row with the ID, DESCRIPTION and PREFIX_WORD
 * columns. It also offers static helpers that build SQL text and run it through the base class or
 * DataObjectRow. The search and paging helpers match DESCRIPTION through SQLFormat.SuperLike.
 * GetPagesCount keeps page totals in a static dictionary guarded by SyncObject. The Insert, Update
 * and Delete overrides run the base operation first and then empty that dictionary, so the static
 * wrappers, which call them, clear it as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects 
{
	/// <summary>
	/// Access profile
	/// </summary>
	[DataObject]
	public class AccessProfile : DataObject
	{

		#region Constructors

		/// <summary>
		/// The base receives the table name and a null transaction; CreateNew returns instances
		/// built by this constructor.
		/// </summary>
		public AccessProfile() : base("ACCESS_PROFILE", null) { }

		public AccessProfile(long lngID) : this()
		{
			// The ID is formatted straight into the SQL text, so 7 gives "SELECT * FROM
			// ACCESS_PROFILE WHERE ID=7", and the row is loaded into this same object.
			string sql = string.Format("SELECT * FROM ACCESS_PROFILE WHERE ID={0}", lngID);				
			SelectInternal(sql);
	}
        #endregion

        #region Properties
        
        
		[DataObjectField(true)]
		/// <summary>
		/// ID
		/// </summary>
		public long Id
        {
			// Convert.ToInt64 returns 0 for a null reference but throws InvalidCastException for
			// DBNull.Value, so the result depends on what the base holds for ID.
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}
        

		[DataObjectField(false)]
		/// <summary>
		/// DESCRIPTION
		/// </summary>
		public string Description
        {
			// A database NULL comes back as an empty string rather than null.
			get { if (this["DESCRIPTION"] == DBNull.Value) return String.Empty; else return this["DESCRIPTION"].ToString(); }
			set { this["DESCRIPTION"] = value; }
		}
        

		[DataObjectField(false)]
		/// <summary>
		/// PREFIX_WORD
		/// </summary>
		public string PrefixWord
        {
			get { if (this["PREFIX_WORD"] == DBNull.Value) return String.Empty; else return this["PREFIX_WORD"].ToString(); }
			set { this["PREFIX_WORD"] = value; }
		}
        
        #endregion

        public override DataObject CreateNew() { return new AccessProfile(); }

        #region Overrides of DataObject base class

        protected override string[] ReadOnlyFields
        { 
            // ID is listed both here and as the only primary key field; the base class reads these
            // names through the two overrides.
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        #endregion

        #region Static methods

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = new string[] {      
                "DESCRIPTION"
            };
            sb.Append(" SELECT * ");
            sb.Append(" FROM ");
            sb.Append(" ACCESS_PROFILE ");
            // The whole WHERE clause comes from SuperLike over DESCRIPTION with OR logic and the
            // Both option; GetPagesCount builds the same condition, so its counts describe this
            // listing.
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLSuperLike.Both));
            return DataObjectRow.DataSource(sb.ToString());
        }

        static readonly object SyncObject = new object();
        static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Returns the number of pages of a query
        /// </summary>
        /// <param name="find"> Words present in Description </param>
        /// <returns></returns>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // The cache key joins page size, search text and product type. Example: 20, "yoga" and
            // "" give "20_yoga_". Entries are cleared when profiles are inserted, updated or deleted
            // through this class, so counts follow those changes.
            string key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            // The lock covers only the lookup, so two callers that miss the cache can both run the
            // count and then both store a value for the same key.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                {
                    return GetPagesCountCache[key];
                }
            }

            // An empty instance is created only to reach the instance method
            // InternalExecuteScalar.
            AccessProfile b = new AccessProfile();

            StringBuilder sb = new StringBuilder();
            string[] fields = new string[] { 
                    "DESCRIPTION"
            };
            sb.Append(" SELECT ");
            sb.Append(" COUNT(ACC.ID)");
            sb.Append(" FROM ");
            sb.Append(" ACCESS_PROFILE ACC ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLSuperLike.Both));

            string strSQL = sb.ToString();
            int count = Convert.ToInt32(b.InternalExecuteScalar(strSQL));
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);

            lock (SyncObject)
            {
                // Assigning through the indexer overwrites an entry that another thread stored
                // meanwhile, where Add would throw.
                GetPagesCountCache[key] = pagesCount;
            }

            return pagesCount;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // The row is read again by the ID of the given DataRow, and the first row of the first
            // table is returned.
            string sql = string.Format("SELECT * FROM ACCESS_PROFILE WHERE ID={0}", objOldDataRow["ID"]);
            DataSet ds = DataObjectRow.DataSource(sql);
            return ds.Tables[0].Rows[0];

        }

		public static int GetCount() 
		{
			object count = new AccessProfile().InternalExecuteScalar("SELECT COUNT(ID) FROM ACCESS_PROFILE"); 
			return Convert.ToInt32(count);
		}

		public static int GetCount(string strField, string strFindExpression) 
		{
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM ACCESS_PROFILE WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression));

			object count = new AccessProfile().InternalExecuteScalar(sb.ToString()); 
			return Convert.ToInt32(count);
		}

		public static List<AccessProfile> SelectLimited(int offset, int limit)
		{
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            // Limit and OffSet output goes between SELECT and the column list, and "*" follows the
            // OffSet text directly, so that text must end with its own separator.
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM ACCESS_PROFILE");
			// SelectInternal fills the list passed in; the "as" cast yields null if the base
			// returns some other type.
			return new AccessProfile().SelectInternal(new List<AccessProfile>(), sb.ToString()) as List<AccessProfile>;
		}

		public static List<AccessProfile> SelectWhere(string strField, string strFindExpression, int offset, int limit)
		{
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            // Unlike SelectLimited, this method puts a space before the Limit text.
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM ACCESS_PROFILE WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression));
			
            return new AccessProfile().SelectInternal(new List<AccessProfile>(), sb.ToString()) as List<AccessProfile>;
		}

        [DataObjectMethod(DataObjectMethodType.Select)]
		public static List<AccessProfile> SelectAll()
		{
			return new AccessProfile().SelectInternal(new List<AccessProfile>(), "SELECT * FROM ACCESS_PROFILE") as List<AccessProfile>;

		}

        [DataObjectMethod(DataObjectMethodType.Select)]
		public static List<AccessProfile> SelectAll(long lngID)
		{
			// The ID is concatenated into the SQL text, so the list holds either the single
			// matching row or nothing.
			return new AccessProfile().SelectInternal(new List<AccessProfile>(), "SELECT * FROM ACCESS_PROFILE WHERE ID=" + lngID) as List<AccessProfile>;

		}

        [DataObjectMethod(DataObjectMethodType.Insert)]
		public static AccessProfile Insert(AccessProfile t)
		{
				return (AccessProfile)t.Insert();
		}

         [DataObjectMethod(DataObjectMethodType.Update)]
		public static AccessProfile Update(AccessProfile t)
		{
				return (AccessProfile)t.Update();
		}
 
        [DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(AccessProfile t)
		{
            t.Delete();
		}

		public override DataObject Insert()
		{
			var result = base.Insert();
			// The cache is cleared only after the base call returns, so if the base throws, the
			// cached page counts stay as they were.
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
			// As with Insert and Update, the counts are dropped only after the base delete
			// completes.
			base.Delete();
			lock (SyncObject) GetPagesCountCache.Clear();
		}

        #endregion

        
        public static DataObjectRow Select(long lngAccordId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" *");
            sb.Append(" FROM");
            sb.Append(" ACCESS_PROFILE");
            sb.Append(" WHERE ID = ").Append(lngAccordId);
            try
            {
                // SelectSingle returns a DataObjectRow rather than an AccessProfile, and the catch
                // rethrows whatever it raises.
                return DataObjectRow.SelectSingle(sb.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Busca o id do perfil de Administrador
        /// </summary>
        /// <returns></returns>
        public static long GetAdminId()
        {
            AccessProfile ap = new AccessProfile();
            // The match is a LIKE on "Administrador Geral" anywhere in DESCRIPTION, and Id is then
            // read from whatever SelectInternal loaded into this object.
            ap.SelectInternal("SELECT * FROM ACCESS_PROFILE WHERE DESCRIPTION LIKE '%Administrador Geral%'");
            return ap.Id;
        }

        public static List<AccessProfile> SelectByDescription(string strName)
        {
            string strSQL = @"SELECT * 
                          FROM access_profile a 
                          WHERE " + SQLFormat.Like("a.description", strName, false, false);
            // The generic static helper runs here with a null transaction, where the other list
            // methods go through a new instance.
            return DataObject.SelectInternalList<AccessProfile>(null, strSQL);
        }


    }
}
