/*
 * Stores and queries LOOSE_CLASS rows, each tied to a pupil by PUPIL_ID with a status, a note, a
 * use date and a creation date; a null USE_DATE marks a class that has not been used. Instances
 * load by id or through SelectInternal, while the static methods build SQL text and return
 * DataSets, single rows, lists or counts. GetPagesCount keeps a static page-count cache guarded by
 * SyncObject. The Insert, Update and Delete overrides call the base operation first and then clear
 * that cache, so a later GetPagesCount call counts again.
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
	public class LooseClass : DataObject
	{
		/// <summary>
		/// Lock object for GetPagesCountCache; every lookup, write and Clear of the shared static
		/// dictionary runs inside lock(SyncObject).
		/// </summary>
		private static readonly object SyncObject = new object();
		/// <summary>
		/// Page counts keyed by rows per page, search text and product type; entries are cleared
		/// by Insert, Update and Delete, and only the latest key is kept.
		/// </summary>
		private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

		public LooseClass() : base("LOOSE_CLASS")
		{
			
		}
		
		public LooseClass(long id) : this() {
			// The id is formatted into the SQL text as a number and loaded through SelectInternal.
			string sql = string.Format("SELECT * FROM LOOSE_CLASS WHERE ID={0}", id);
			SelectInternal(sql);
		}
		
		#region Propriedades

		[DataObjectField(true)]
		public long Id {
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}
		
		[DataObjectField(true)]
		public long PupilId {
			get { return Convert.ToInt64(this["PUPIL_ID"]); }
			set { this["PUPIL_ID"] = value; }
		}
		
		[DataObjectField(true)]
		public int Status {
			get { return Convert.ToInt32(this["STATUS"]); }
			set { this["STATUS"] = value; }
		}
		
		[DataObjectField(false)]
		public string Obs {
			// Both null and DBNull give an empty string, so a missing note and an empty note read
			// the same.
			get { return this["OBS"] != null ? this["OBS"] != DBNull.Value ? this["OBS"].ToString() : string.Empty : string.Empty; }
			set { this["OBS"] = GetStringDefaultFormat(value); }
		}
		
		[DataObjectField(false)]
		public DateTime UseDate {
			// A null or DBNull USE_DATE reads as DateTime.Now, so this getter cannot show whether
			// the class was used; the queries below test USE_DATE IS NULL in SQL instead.
			get { return this["USE_DATE"] == DBNull.Value || this["USE_DATE"] == null ? DateTime.Now : Convert.ToDateTime(this["USE_DATE"]); }
			set { this["USE_DATE"] = value; }
		}
		
		[DataObjectField(false)]
		public DateTime CreateDate {
			// Same fallback as UseDate: a null or DBNull CREATE_DATE reads as the current time.
			get { return this["CREATE_DATE"] == DBNull.Value || this["CREATE_DATE"] == null ? DateTime.Now : Convert.ToDateTime(this["CREATE_DATE"]); }
			set { this["CREATE_DATE"] = value; }
		}
		
		
		#endregion

        public override DataObject CreateNew()
        {
            return new LooseClass();
        }

		protected override string[] ReadOnlyFields {
			get { return new string[] {"ID"};}
		}
		
		protected override string[] PrimaryKeyFields {
			get { return new string[] {"ID"};}
		}
		
		#region Métodos Estáticos
		
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			StringBuilder strSQL = new StringBuilder();

			string[] arrSearchFields = new[]
        	{
            	"DESCRIPTION"
        	};

			strSQL.Append(" SELECT * ");
			strSQL.Append(" FROM ");
			strSQL.Append(" LOOSE_CLASS ");
			// The whole WHERE clause is what SQLFormat.SuperLike returns for strFind against the
			// DESCRIPTION field list.
			strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrSearchFields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
			
			return DataObjectRow.DataSource(strSQL.ToString());
			
		}
		
		/// <summary>
		/// 24/11/2009
		/// Método: SelectRow
		/// Descrição: Este método seleciona um registro pela DataRow
		/// </summary>
		/// <param name="objOldDataRow">DataRow</param>
		/// <returns>Retorna o cursor criado (dr)</returns>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Reloads the row by the ID column of the given DataRow and returns the first row of
			// the first table of the result.
			string strSQL = string.Format("SELECT * FROM LOOSE_CLASS WHERE ID={0}", objOldDataRow["ID"]);
			
			DataSet ds = DataObjectRow.DataSource(strSQL);
			return ds.Tables[0].Rows[0];
		}
		
		public static int GetCount()
		{
			// Counts every row in the table with no filter.
			object selectResult = new LooseClass().InternalExecuteScalar("SELECT COUNT(ID) FROM LOOSE_CLASS");
			return Convert.ToInt32(selectResult);
		}
		
		public static int GetCount(string strField, string strFindExpression)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("SELECT COUNT(ID) FROM LOOSE_CLASS WHERE ");
			strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			
			object selectResult = new LooseClass().InternalExecuteScalar(strSQL.ToString());
			return Convert.ToInt32(selectResult);
		}
		
		public static List<LooseClass> SelectLimited(int offset, int limit) {
			StringBuilder strSql = new StringBuilder();		
			strSql.Append("SELECT ");
			// The Limit and OffSet fragments go between SELECT and the column list, in that order,
			// so their text has to fit before "*".
			strSql.Append(SQLFormat.Limit(limit)).Append(SQLFormat.OffSet(offset));
			strSql.Append("* FROM LOOSE_CLASS");
			return new LooseClass().SelectInternal(new List<LooseClass>(), strSql.ToString()) as List<LooseClass>;
		}
		
		public static List<LooseClass> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM LOOSE_CLASS WHERE ");
            // The filter is built by SuperLike from strField and strFindExpression, joined with
            // AND.
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			return new LooseClass().SelectInternal(new List<LooseClass>(), strSQL.ToString()) as List<LooseClass>;
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static LooseClass Insert(LooseClass a)
		{
			// These static wrappers call the instance overrides below, so the page-count cache is
			// cleared on every insert, update and delete.
			return (LooseClass) a.Insert();
		}
		
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static LooseClass Update(LooseClass a)
		{
			return (LooseClass) a.Update();
		}
		
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(LooseClass a)
		{
			a.Delete();
		}

		public override DataObject Insert()
		{
			var result = base.Insert();
			// The cache is cleared only after base.Insert returns; if the base call throws, the
			// cached counts are kept.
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
		
		public static DataObjectRow Select(long lngLooseClassId)
		{
			StringBuilder strSQL = new StringBuilder();
			
			strSQL.Append(" SELECT ");
			strSQL.Append(" * ");
			strSQL.Append(" FROM ");
			strSQL.Append(" LOOSE_CLASS ");
			strSQL.Append(" WHERE ID=").Append(lngLooseClassId);
			
			DataObjectRow drRow = DataObjectRow.SelectSingle(strSQL.ToString());
			
			return drRow;
		}
		
		/// <summary>
		/// Obtém o total de páginas
		/// </summary>
		/// <param name="rowsPerPage">Número de linhas por página</param>
		/// <returns>Total de paginas (int)</returns>
		public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
		{
			// The key joins all three arguments, so 20 rows, find "abc" and type "X" give
			// "20_abc_X". A null find formats as empty, giving "20__X".
			var key = string.Format("{0}_{1}_{2}",rowsPerPage, find, strProductType);
            lock(SyncObject)
            {
                // On a hit the cached value is returned and no query runs.
                if (GetPagesCountCache.ContainsKey(key))
                    return GetPagesCountCache[key];
            }

			LooseClass objLooseClass = new LooseClass();

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			
            string[] arrSearchFields = new [] {
            	"DESCRIPTION"
            };
            
            strSQL.Append(" SELECT ");
            strSQL.Append(" COUNT(CAT.ID)");
            strSQL.Append(" FROM ");
            strSQL.Append(" LOOSE_CLASS CAT "); 
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrSearchFields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            
            string sSQL = strSQL.ToString();

            // The count runs outside the lock, so two callers with the same key can both query;
            // the second write simply overwrites the first.
            int intQtd = Convert.ToInt32(objLooseClass.InternalExecuteScalar(sSQL));

            int retorno = (int)DataObjectUtils.CalculatePagesCount(intQtd, rowsPerPage);
            lock(SyncObject)
            {
                // A key not yet cached empties the dictionary before it is stored, so at most one
                // entry exists at a time.
                if (!GetPagesCountCache.ContainsKey(key))
                    GetPagesCountCache.Clear();
                GetPagesCountCache[key] = retorno;
            }
            return retorno;

		}
		
		public static List<LooseClass> SelectAll()
		{
			StringBuilder strSql = new StringBuilder();
			
			strSql.Append("SELECT CAT.* FROM LOOSE_CLASS CAT");
			
			return new LooseClass().SelectInternal(new List<LooseClass>(), strSql.ToString()) as List<LooseClass>;
		}
		
		public static DataSet SelectByPupilId(long _pupilId, int used) {
			var arr = new List<object>();
			// The "?" placeholders are filled by position from arr, so values must be added in the
			// same order the placeholders appear.
			var sql = "select * from LOOSE_CLASS WHERE PUPIL_ID = ? ";
			arr.Add(_pupilId);
			// A used value of 1 returns used classes, newest use first, and -1 returns unused
			// classes, newest first by creation date; any other value returns all of the pupil's
			// rows in no set order.
			if (used == 1) {
				sql += " AND USE_DATE > ? "; 
				// DateTime.MinValue works as a lower bound, so any non-null USE_DATE after it
				// matches.
				arr.Add(DateTime.MinValue);
                sql += " ORDER BY USE_DATE DESC ";
			} else if (used == -1) {
				sql += " AND USE_DATE is  null ";
				sql += " ORDER BY CREATE_DATE DESC ";
			}
			return DataObjectRow.DataSource(sql, arr.ToArray());
		}
		
        public static List<LooseClass> SelectNotUsed(long pupilId)
        {
            StringBuilder sql = new System.Text.StringBuilder();

            sql.Append("SELECT * FROM LOOSE_CLASS WHERE USE_DATE IS NULL AND PUPIL_ID=?");

            // pupilId fills the single "?" placeholder as a parameter.
            return new LooseClass().SelectInternal(new List<LooseClass>(), sql.ToString(), pupilId) as List<LooseClass>;
        }
		
        public static List<LooseClass> SelectAllActive()
        {
            System.Text.StringBuilder strSql = new StringBuilder();

            // "Active" here means USE_DATE IS NULL, across all pupils.
            strSql.Append("SELECT * FROM LOOSE_CLASS WHERE USE_DATE IS NULL");

            return new LooseClass().SelectInternal(new List<LooseClass>(), strSql.ToString()) as List<LooseClass>;
        }
		#endregion
	}
}
