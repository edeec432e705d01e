/*
 * Maps rows of TURNSTILE_PARAMETER, name and value pairs tied to a turnstile through TURNSTILE_ID,
 * onto a DataObject whose properties read and write columns through the base indexer. Instances
 * are filled by the id constructor or by SelectInternal inside the static helpers. Those helpers
 * build SQL for grid views, counts, paged and filtered lists and the parameters of one turnstile.
 * The statics marked with DataObjectMethod give data-source binding its select, insert, update and
 * delete entry points by delegating to the base class, which is told ID is the read-only primary
 * key.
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

	public class TurnstileParameter : DataObject
	{
		/// <summary>
		/// Binds the instance to TURNSTILE_PARAMETER; the id constructor and every static helper
		/// start from this one.
		/// </summary>
		public TurnstileParameter() : base ("TURNSTILE_PARAMETER", null)
		{
		}
		public TurnstileParameter(long lngId) : this()
		{
			String sSql = string.Format("SELECT * FROM TURNSTILE_PARAMETER WHERE ID={0}",lngId);
			SelectInternal(sSql);
		}
		[DataObjectField(true)]
		public long Id {
			// No DBNull fallback here: Convert.ToInt64 throws InvalidCastException on DBNull,
			// unlike the string properties below.
			get { return Convert.ToInt64(this["ID"]); }			
			set { this["ID"] = value; }
		}

		[DataObjectField(false)]
		public long TurnstileId {
			// Links the parameter to TURNSTILE.ID; GetFromTurnstile and the two-argument
			// SelectToGridView select by this column.
			get { return Convert.ToInt64(this["TURNSTILE_ID"]); }			
			set { this["TURNSTILE_ID"] = value; }
		}

		[DataObjectField(false)]
		public string Name {
			get { return ((this["NAME"] != DBNull.Value) ? (this["NAME"].ToString()) : string.Empty); }			
			set { this["NAME"] = value; }
		}
		[DataObjectField(false)]
		public string Value {
			// The value is stored in column VAL; null reads as an empty string, the same as an
			// empty value.
			get { return ((this["VAL"] != DBNull.Value) ? (this["VAL"].ToString()) : string.Empty); }			
			set { this["VAL"] = value; }
		}
		
		public override DataObject CreateNew ()
		{
			return new TurnstileParameter();
		}
		protected override string[] ReadOnlyFields {
			get { return new string[] {"ID"}; }
		} 
		protected override string[] PrimaryKeyFields {
			get { return new string[] { "ID" }; }
		}

		///<summary>
		///Gridview selection method
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			StringBuilder strComando = new StringBuilder();
			string[] sFields = new string[] { "NAME" };
			strComando.Append(" SELECT * ");
			strComando.Append(" FROM ");
			strComando.Append(" TURNSTILE_PARAMETER ");
			// The WHERE condition is entirely the SuperLike output over NAME.
			strComando.Append(" WHERE " ).Append(SQLFormat.SuperLike(sFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
			return DataObjectRow.DataSource(strComando.ToString ());

			
		}

		/// <summary>
		/// Method that returns the parameters from a turnstile selecting the table name TURNSTILE_PARAMETER.
		/// </summary>
		public static DataSet SelectToGridView(string strFilter, long turnstileId)
		{
			StringBuilder query = new StringBuilder();
			query.Append("SELECT TP.* FROM TURNSTILE_PARAMETER TP ");
			// The turnstile id is bound through the placeholder while the name filter is appended
			// as SQL text, so the result is that turnstile's parameters whose NAME matches
			// strFilter.
			query.Append("WHERE TP.TURNSTILE_ID=? ");
			query.Append("AND ").Append(SQLFormat.SuperLike("TP.NAME", strFilter, SQLFormat.EnumSQLLogic.OR));
			DataSet dataSet = DataObjectRow.DataSource(query.ToString(), turnstileId);
			return dataSet;
		}
		///<summary>
		/// Para selecionar uma linha sem saber o tipo do dataRow
		///</summary>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			string sSql = "SELECT * FROM TURNSTILE_PARAMETER WHERE ID=?";
			DataSet dataSet = DataObjectRow.DataSource(sSql, objOldDataRow["ID"]);
			// Rows[0] throws IndexOutOfRangeException if no parameter with that ID exists any
			// more.
			return dataSet.Tables[0].Rows[0];
		}
		// Method to obtain the table Record count
		public static int GetCount()
		{
			// COUNT(ID) counts rows with a non-null ID; the scalar is converted to int.
			object value = new TurnstileParameter().InternalExecuteScalar("SELECT COUNT(ID) FROM TURNSTILE_PARAMETER");
			return Convert.ToInt32(value);
		}
		public static int GetCount(string strField, string strFindExpression)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT COUNT(ID) FROM TURNSTILE_PARAMETER WHERE ");
			strComando.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
			object value = new TurnstileParameter().InternalExecuteScalar(strComando.ToString());
			return Convert.ToInt32(value);
		}
		// Method to Obtain a Record set with Limits
		public static List<TurnstileParameter> SelectLimited(int offset, int limit)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT ");
			// Limit then offset are placed between SELECT and the column list; offset 0 and limit
			// 25 would ask for the first 25 parameters.
			strComando.Append(SQLFormat.Limit(limit));
			strComando.Append(SQLFormat.OffSet(offset));
			strComando.Append("* FROM TURNSTILE_PARAMETER");
			return new TurnstileParameter().SelectInternal(new List<TurnstileParameter>(), strComando.ToString()) as List<TurnstileParameter>;
		}
		// Method to Obtain a Record set with Limits
		public static List<TurnstileParameter> SelectWhere(string strField, string strFindExpression, int offset, int limit)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT ");
			// Same paging as SelectLimited, with a SuperLike filter on the one given field after
			// WHERE.
			strComando.Append(" ").Append(SQLFormat.Limit(limit));
			strComando.Append(SQLFormat.OffSet(offset));
			strComando.Append("* FROM TURNSTILE_PARAMETER WHERE ");
			strComando.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
			return new TurnstileParameter().SelectInternal(new List<TurnstileParameter>(), strComando.ToString()) as List<TurnstileParameter>;
		}
		
		
		
		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static TurnstileParameter Insert(TurnstileParameter a)
		{
			// Casts the DataObject returned by the base Insert back to TurnstileParameter.
			return (TurnstileParameter)a.Insert();
		}

		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static TurnstileParameter Update(TurnstileParameter a)
		{
			return (TurnstileParameter)a.Update();
		}

		///<summary>
		///This delegate is used to OS Automatic Data Access Generation System
		///</summary>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(TurnstileParameter turnstileParameter)
		{
			turnstileParameter.Delete();
		}

		/// <summary>
		/// Seleciona o registro e retorna o dataObjectRow
		/// </summary>
		public static DataObjectRow Select(long lngTurnstileParameterId)
		{
			StringBuilder sSql = new StringBuilder();
			sSql.Append(" SELECT ");
			sSql.Append(" * ");
			sSql.Append(" FROM ");
			sSql.Append(" TURNSTILE_PARAMETER ");
			sSql.Append(" WHERE ID=" ).Append(lngTurnstileParameterId);
			// Returns a generic DataObjectRow from SelectSingle rather than a TurnstileParameter.
			DataObjectRow objDtRow = DataObjectRow.SelectSingle(sSql.ToString());
			return objDtRow;
		}

		/// <summary>
		/// Method that get the parameters from a turnstile passing the turnstileId.
		/// </summary>
		public static List<TurnstileParameter> GetFromTurnstile(long turnstileId)
		{
			StringBuilder strComando = new StringBuilder();
			strComando.Append("SELECT TP.* FROM TURNSTILE_PARAMETER TP ");
			// The inner join drops parameters whose TURNSTILE_ID has no matching turnstile row;
			// for the rest, filtering on T.ID selects the same rows as TP.TURNSTILE_ID would.
			strComando.Append(string.Format("INNER JOIN TURNSTILE T ON (TP.TURNSTILE_ID=T.ID) WHERE T.ID={0} ", turnstileId));
			// Ordering by TP.ID gives the same order on every call for the same rows.
			strComando.Append("ORDER BY TP.ID ASC");
			return new TurnstileParameter().SelectInternal(new List<TurnstileParameter>(), strComando.ToString()) as List<TurnstileParameter>;
		}
	}
}
