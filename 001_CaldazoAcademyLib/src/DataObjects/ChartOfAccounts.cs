/*
 * Maps the CHART_OF_ACCOUNTS table onto a DataObject row whose columns are read and written
 * through the base indexer. Static helpers build SQL text and hand it to the base class or to
 * DataObjectRow. Constructors load one row by id or by name, and static methods return lists,
 * DataSets, counts or page counts. A static dictionary caches page counts per argument mix, and
 * the Insert, Update and Delete overrides clear it under a shared lock after each base write, so
 * later page counts are read fresh from the database.
 */
namespace Caldazo.Academy.Lib.DataObjects
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using Bridevan.Biblioteca.DatabaseLib.DataObject;

	[DataObject]
	public class ChartOfAccounts : DataObject
	{
		/// <summary>
		/// Passes the table name to the base, and both loading constructors chain here before they
		/// run their select.
		/// </summary>
		public ChartOfAccounts() : base("CHART_OF_ACCOUNTS",null)
		{
		}

		public ChartOfAccounts(long lngID) : this()
		{
			string strSelect =
				string.Format("SELECT * FROM CHART_OF_ACCOUNTS WHERE id={0}",
					lngID);

			SelectInternal(strSelect);
		}

		public ChartOfAccounts(string strName)
			: this()
		{
			// Single quotes are doubled, so O'Neil becomes O''Neil inside the quoted literal. A
			// null name is matched as an empty string.
			string strSelect =
				string.Format("SELECT * FROM CHART_OF_ACCOUNTS WHERE NAME='{0}'",
					(strName ?? "").Replace("'", "''"));

			SelectInternal(strSelect);
		}

		#region Propriedades

		[DataObjectField(true)]
		public long Id
		{
			// The ID column must hold a value, because Convert.ToInt64 throws on DBNull.
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

      
      
      [DataObjectField(false)]
		public string Name
		{
			get 
			{
				// A database NULL is returned as an empty string, so the getter never yields null.
				if (this["NAME"] == DBNull.Value)
				{
					return "";
				}
				
				return this["NAME"].ToString();	}
			set { this["NAME"] = value; }
		}
		#endregion		
		
		/// <summary>
		/// Cria um novo objeto.
		/// </summary>
		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
		{
			return new ChartOfAccounts();
		}

		protected override string[] ReadOnlyFields
		{
			// Marking id as read-only and as the key lets the base know that id is not to be
			// written and is used to identify the row.
			get { return new string[] {"id"}; }
		}

		/// <summary>
		/// Campo chave.
		/// </summary>
		protected override string[] PrimaryKeyFields
		{
			get { return new string[] {"id"}; }
		}

		/// <summary>
		/// Seleciona a partir da string de busca do GridView.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			// Only the NAME column is searched, and the WHERE clause is whatever
			// SQLFormat.SuperLike builds from the field list, the search text and the two logic
			// operators.
			StringBuilder sbSql = new StringBuilder();
         string[] fields = new string[] {"NAME"};

         sbSql.Append ( " SELECT * " );
         sbSql.Append ( " FROM " );
         sbSql.Append ( " CHART_OF_ACCOUNTS " );
         sbSql.Append ( " WHERE " ).Append ( SQLFormat.SuperLike ( fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND ) );
			return DataObjectRow.DataSource(sbSql.ToString());
		}

		/// <summary>
		/// Re-reads a row by the id taken from an older DataRow. If nothing matches, indexing
		/// Rows[0] throws.
		/// </summary>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			string strSelect =
				string.Format("SELECT * FROM CHART_OF_ACCOUNTS WHERE id={0}",
					objOldDataRow["id"]);

			DataSet objDataSet = DataObjectRow.DataSource(strSelect);

			return objDataSet.Tables[0].Rows[0];
		}

		/// <summary>
		/// Retorna a quantidade de registros na tabela.
		/// </summary>
		public static int GetCount()
		{
			ChartOfAccounts t = new ChartOfAccounts();

			// The row count is computed in the database, and the scalar is converted to int.
			object objCount = t.InternalExecuteScalar("SELECT COUNT(ID) FROM CHART_OF_ACCOUNTS");
			return Convert.ToInt32(objCount);
		}

		public static int GetCount(string strField, string strFindExpression)
		{
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append("SELECT COUNT(ID) FROM CHART_OF_ACCOUNTS WHERE ");
			sbSql.Append(SQLFormat.SuperLike(strField, strFindExpression));

			ChartOfAccounts t = new ChartOfAccounts();

			object objCount = t.InternalExecuteScalar(sbSql.ToString());
			return Convert.ToInt32(objCount);
		}

		public static List<ChartOfAccounts> SelectLimited(int offset, int limit)
		{
			StringBuilder sbSql = new StringBuilder();

			// The Limit and OffSet fragments sit between SELECT and the column list, and their
			// exact text comes from SQLFormat.
			sbSql.Append("SELECT ");
			sbSql.Append(SQLFormat.Limit(limit));
			sbSql.Append(SQLFormat.OffSet(offset));

			sbSql.Append("* FROM CHART_OF_ACCOUNTS");

			// SelectInternal fills the list passed in, and the `as` cast yields null if it returns
			// anything else.
			return new ChartOfAccounts().SelectInternal(new List<ChartOfAccounts>(), sbSql.ToString()) as List<ChartOfAccounts>;
		}

		public static List<ChartOfAccounts> SelectWhere(string strField, string strFindExpression, int offset, int limit)
		{
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append("SELECT ");
			sbSql.Append(" ").Append(SQLFormat.Limit(limit));
			sbSql.Append(SQLFormat.OffSet(offset));

			sbSql.Append("* FROM CHART_OF_ACCOUNTS WHERE ");
			sbSql.Append(SQLFormat.SuperLike(strField, strFindExpression));

			return new ChartOfAccounts().SelectInternal(new List<ChartOfAccounts>(), sbSql.ToString()) as List<ChartOfAccounts>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<ChartOfAccounts> SelectAll()
		{
			return new ChartOfAccounts().SelectInternal(new List<ChartOfAccounts>(), "select * from CHART_OF_ACCOUNTS") as List<ChartOfAccounts>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<ChartOfAccounts> SelectAll(long lngID)
		{
			// lngID is a long, so concatenating it can only add digits and a sign to the
			// statement.
			return new ChartOfAccounts().SelectInternal(new List<ChartOfAccounts>(), "select * from CHART_OF_ACCOUNTS where id=" + lngID.ToString()) as List<ChartOfAccounts>;
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static ChartOfAccounts Insert(ChartOfAccounts t)
		{
			return (ChartOfAccounts)t.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static ChartOfAccounts Update(ChartOfAccounts t)
		{
			return (ChartOfAccounts)t.Update();
		}

		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(ChartOfAccounts t)
		{
			t.Delete();
		}

		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Insert()
		{
			// The cache is cleared only after the base write returns, so a failing insert leaves
			// cached counts in place.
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

		public override void Delete()
		{
			base.Delete();
			lock (SyncObject) GetPagesCountCache.Clear();
		}

		/// <summary>
		/// The cache is shared by all instances and threads, and every read or write of it happens
		/// inside a lock on SyncObject.
		/// </summary>
		static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
		private static readonly object SyncObject = new object();

		public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
		{
			// The key holds every argument, so each mix of page size, search text and product type
			// is counted once and then served from memory until an account is inserted, updated or deleted here.
			string strKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
			// For example, arguments 10, "caixa" and null give the key "10_caixa_", because
			// string.Format writes null as empty text.
			lock (SyncObject)
			{
				if (GetPagesCountCache.ContainsKey(strKey))
				{
					return GetPagesCountCache[strKey];
				}
			}
			// The lock is released while the query runs, so two callers may compute the same key
			// at once, and the later one simply overwrites the entry.
			ChartOfAccounts t = new ChartOfAccounts();
			StringBuilder sbSql = new StringBuilder();
         string[] fields = new string[] {"NAME"};
         
			sbSql.Append(" SELECT ");
			sbSql.Append(" COUNT(CHA.ID)");
			sbSql.Append(" FROM ");
			sbSql.Append(" CHART_OF_ACCOUNTS CHA ");
			sbSql.Append(" WHERE " ).Append ( SQLFormat.SuperLike ( fields, find,
																	SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND ) );
			string strSQL = sbSql.ToString();
			int qtd = Convert.ToInt32(t.InternalExecuteScalar(strSQL));
			// DataObjectUtils turns the row count and the page size into a page count, which is
			// cast to int before it is cached.
			int nPagesCount = (int)DataObjectUtils.CalculatePagesCount(qtd, rowsPerPage);
			lock (SyncObject)
			{
				GetPagesCountCache[strKey] = nPagesCount;
			}
			return nPagesCount;
		}

		public static DataObjectRow Select(long lngAccordId)
		{
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append(" SELECT ");
			sbSql.Append(" *");
			sbSql.Append(" FROM");
			sbSql.Append(" CHART_OF_ACCOUNTS");
			sbSql.Append(" WHERE id = ").Append(lngAccordId);

			DataObjectRow objDataObjectRow = null;

			try
			{
				// The same exception object is rethrown, so callers see any failure from
				// SelectSingle.
				objDataObjectRow = DataObjectRow.SelectSingle(sbSql.ToString());
			}
			catch (Exception error)
			{
				throw error;
			}
			return objDataObjectRow;

		}



	}
}
