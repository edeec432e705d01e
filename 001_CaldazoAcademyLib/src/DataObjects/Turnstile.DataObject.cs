/*
 * Maps rows of the TURNSTILE table onto a DataObject whose properties read and write columns
 * through the base indexer, turning DBNull into defaults such as 0, 1 or an empty string.
 * Instances are filled either by the id constructor or by SelectInternal inside the static
 * helpers, which build SQL text for single rows, counts, paged lists, filtered searches and a
 * provider-name lookup. The statics marked with DataObjectMethod give data-source binding its
 * select, insert, update and delete entry points, each delegating to instance methods of the base
 * class. The base class is told that ID is both the read-only field and the only primary key
 * field.
 */
namespace Caldazo.Academy.Lib.DataObjects
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Collections.Generic;
	using System.Text;
	using Bridevan.Biblioteca.DatabaseLib.DataObject;
	using Bridevan.Biblioteca.DatabaseLib.Util;
	[DataObject]

	public class Turnstile : DataObject
	{
		/// <summary>
		/// Binds the instance to the TURNSTILE table; the id constructor and every static helper
		/// start from this one, so the base class always knows which table it serves.
		/// </summary>
		public Turnstile() : base ("TURNSTILE", null)
		{
		}
		/// <summary>
		/// Loads one row by ID into this instance; the id is formatted into the SQL text as a
		/// number.
		/// </summary>
		public Turnstile(long lngId) : this()
		{
			String sSql = string.Format("SELECT * FROM TURNSTILE WHERE ID={0}",lngId);
			SelectInternal(sSql);
		}
		[DataObjectField(true)]
		public long Id {
			get { return Convert.ToInt64(this["ID"]); }			
			set { this["ID"] = value; }
		}
		[DataObjectField(true)]
		public short Situation
		{
			// A null SITUATION reads as 0, so an unset situation cannot be told apart from an
			// explicit 0.
			get { return ((this["SITUATION"] == DBNull.Value) ? (Convert.ToInt16(0)) : (Convert.ToInt16(this["SITUATION"]))); }
			set { this["SITUATION"] = value; }
		}
		[DataObjectField(false)]
		public string ProviderName {
			get { return (DataConvert.ToString(this["PROVIDER_NAME"], ""));	}			
			set { this["PROVIDER_NAME"] = value; }
		}

		public string Address {
			// Uses the lowercase column name address; null and empty addresses both read as an
			// empty string.
			get { return ((this["address"] != DBNull.Value) ? (this["address"].ToString()) : ""); }			
			set { this["address"] = value; }
		}

		[DataObjectField(false)]
		public string ProviderData {
			get { return ((this["PROVIDER_DATA"] != DBNull.Value)?(this["PROVIDER_DATA"].ToString()):""); }			
			set { this["PROVIDER_DATA"] = value; }
		}
		[DataObjectField(false)]
		public string ProviderClass {
			get {
				// Checks for a plain null from the indexer as well as DBNull, returning an empty
				// string in both cases.
				if (this["PROVIDER_CLASS"] == null)
					return String.Empty;
				return ((this["PROVIDER_CLASS"] != DBNull.Value) ? (this["PROVIDER_CLASS"].ToString()) : "");
			}			
			set { this["PROVIDER_CLASS"] = value; }
		}
		[DataObjectField(false)]
		public string ModelName {
			get { return ((this["MODEL_NAME"] != DBNull.Value) ? (this["MODEL_NAME"].ToString()) : ""); }			
			set { this["MODEL_NAME"] = value; }
		}

		/// <summary>
		/// TURNSTILE_TYPE; 1 is a face reader. A turnstile without the value reads 0.
		/// </summary>
		public int TurnstileType
		{
			get { return (this["TURNSTILE_TYPE"] == null || this["TURNSTILE_TYPE"] == DBNull.Value) ? 0 : Convert.ToInt32(this["TURNSTILE_TYPE"]); }
		}

		public int Status
		{
			// A null status reads as 1, the value SelectAllEnable filters on.
			get { return ((this["status"] != DBNull.Value) ? (Convert.ToInt32(this["status"])) : (1)); }
			set { this["status"] = value; }
		}
		
		public override DataObject CreateNew ()
		{
			return new Turnstile();
		}
		protected override string[] ReadOnlyFields {
			get { return new string[] {"ID"}; }
		} 
		protected override string[] PrimaryKeyFields {
			get { return new string[] { "ID" }; }
		}

		public int ManagerMode
		{
			// Read as a short with a default of 0 and widened to int, although the setter stores
			// an int.
			get { return DataConvert.ToInt16(this["MANAGER_MODE"], 0); }
			set { this["MANAGER_MODE"] = value; }
		}

		public string Action
		{
			get { return DataConvert.ToString(this["ACTION"], ""); }
			set { this["ACTION"] = value; }
		}

		///<summary>
		///Gridview selection method
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			StringBuilder strComando = new StringBuilder();
			string[] sFields = new string[] { "PROVIDER_NAME" };
			strComando.Append(" SELECT * ");
			strComando.Append(" FROM ");
			strComando.Append(" TURNSTILE ");
			// The whole WHERE condition is the SuperLike output over PROVIDER_NAME, so that output
			// has to be a complete condition on its own.
			strComando.Append(" WHERE " ).Append(SQLFormat.SuperLike(sFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
			DataSet objDataSet = DataObjectRow.DataSource(strComando.ToString ());
			return objDataSet;
		}
		///<summary>
		/// Para selecionar uma linha sem saber o tipo do dataRow
		///</summary>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Re-reads the row with the same ID as the given row, binding the ID through the
			// placeholder; Rows[0] throws IndexOutOfRangeException if that ID no longer exists.
			string sSql = "SELECT * FROM Turnstile WHERE ID=?";
			DataSet dataSet = DataObjectRow.DataSource(sSql, objOldDataRow["ID"]);
			return dataSet.Tables[0].Rows[0];
		}
		// Method to obtain the table Record count
		public static int GetCount()
		{
			// COUNT(ID) counts rows with a non-null ID; the scalar comes back as object and is
			// converted to int.
			object value = new Turnstile().InternalExecuteScalar("SELECT COUNT(ID) FROM TURNSTILE");
			return Convert.ToInt32(value);
		}
		public static int GetCount(string strField, string strFindExpression)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT COUNT(ID) FROM Turnstile WHERE ");
			strComando.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
			object value = new Turnstile().InternalExecuteScalar(strComando.ToString());
			return Convert.ToInt32(value);
		}
		// Method to Obtain a Record set with Limits
		public static List<Turnstile> SelectLimited(int offset, int limit)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT ");
			// The limit and offset fragments sit between SELECT and the column list, limit first,
			// so SQLFormat has to render them for that prefix position; for example offset 20 and
			// limit 10 asks for the third page of ten rows.
			strComando.Append(SQLFormat.Limit(limit));
			strComando.Append(SQLFormat.OffSet(offset));
			strComando.Append("* FROM TURNSTILE");
			return new Turnstile().SelectInternal(new List<Turnstile>(), strComando.ToString()) as List<Turnstile>;
		}
		// Method to Obtain a Record set with Limits
		public static List<Turnstile> SelectWhere(string strField, string strFindExpression, int offset, int limit)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT ");
			// Same paging as SelectLimited, plus a SuperLike filter on the single given field
			// appended after WHERE.
			strComando.Append(" ").Append(SQLFormat.Limit(limit));
			strComando.Append(SQLFormat.OffSet(offset));
			strComando.Append("* FROM TURNSTILE WHERE ");
			strComando.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
			return new Turnstile().SelectInternal(new List<Turnstile>(), strComando.ToString()) as List<Turnstile>;
		}
		
		
		
		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static Turnstile Insert(Turnstile a)
		{
			// Casts the DataObject returned by the base Insert back to Turnstile for the
			// data-source caller.
			return (Turnstile)a.Insert();
		}

		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static Turnstile Update(Turnstile a)
		{
			return (Turnstile)a.Update();
		}

		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(Turnstile turnstile)
		{
			turnstile.Delete();
		}

		/// <summary>
		/// Seleciona o registro e retorna o dataObjectRow
		/// </summary>
		public static DataObjectRow Select(long lngTurnstileId)
		{
			StringBuilder sSql = new StringBuilder();
			sSql.Append(" SELECT ");
			sSql.Append(" * ");
			sSql.Append(" FROM ");
			sSql.Append(" Turnstile ");
			sSql.Append(" WHERE id = " ).Append(lngTurnstileId);
			// Returns a generic DataObjectRow from SelectSingle rather than a Turnstile.
			DataObjectRow objDtRow = DataObjectRow.SelectSingle(sSql.ToString());
			return objDtRow;
		}

		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Turnstile> SelectAll()
		{
			return new Turnstile().SelectInternal(new List<Turnstile>(), "SELECT * FROM TURNSTILE") as List<Turnstile>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Turnstile> SelectAllEnable()
		{
			// Keeps rows whose STATUS is exactly 1; in SQL a NULL STATUS fails this test, so such
			// rows are left out even though the Status property reads them as 1.
			return new Turnstile().SelectInternal(new List<Turnstile>(), "SELECT * FROM TURNSTILE WHERE STATUS = 1") as List<Turnstile>;
		}

		public static Turnstile SelectFromProviderName(string strProviderName)
		{
			string sSql = "SELECT * FROM TURNSTILE WHERE Provider_name=?";
			Turnstile turn = new Turnstile();
			// The provider name is bound through the placeholder; the new instance is returned
			// whether or not a row matched, so callers cannot rely on it holding data.
			turn.SelectInternal(sSql, strProviderName);
			return turn;
		}
	}
}
