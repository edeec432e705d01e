/*
 * Maps rows of the Repeat table, with an ID and a NAME column, to a DataObject and adds static
 * helpers for grid search, counts, paging and single-row lookups. An instance starts empty through
 * the parameterless constructor, which passes the table name to the base class, or is loaded by
 * id. The static helpers create a throwaway instance only to reach the inherited SelectInternal
 * and InternalExecuteScalar calls. Insert, Update and Delete forward to the base object and carry
 * DataObjectMethod attributes so that data-bound controls can find them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class Repeat : DataObject
	{
		public Repeat() : base("Repeat") { }
		/// <summary>
		/// Loads the row whose id equals lngID into this instance. The id is formatted straight
		/// into the SQL text, so the parameter array is empty.
		/// </summary>
		public Repeat(long lngID) : this() {
			String strSQL = String.Format("SELECT * FROM Repeat WHERE id={0}", lngID);
			this.SelectInternal(strSQL, new object[] { });
		}

		[DataObjectField(true)]
		public long Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		[DataObjectField(false)]
		public string Name
		{
			get {
				// A NULL NAME reads as an empty string, so the string cast below is reached only
				// for non-null values.
				if (this["NAME"] == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)this["NAME"];
				}
			}
			set { this["NAME"] = value; }
		}
		public override DataObject CreateNew()
		{
			return new Repeat();
		}
		protected override string[] ReadOnlyFields
		{
			get { return new string[1] { "id" }; }
		}
		/// <summary>
		/// id is the only key column and also the only read-only column for this table.
		/// </summary>
		protected override string[] PrimaryKeyFields
		{
			get { return new string[1] { "id" }; }
		}

		#region Métodos estáticos

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(String strFind)
		{
			StringBuilder sb = new StringBuilder();
			String[] fieldList = { "NAME" };

			sb.Append(" SELECT * ");
			sb.Append(" FROM ");
			sb.Append(" Repeat ");

			// NAME is the only searched column, and the whole filter text comes from SuperLike
			// using the OR and AND logic values.
			sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fieldList, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

			return DataObjectRow.DataSource( sb.ToString()); 
		}

		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Re-reads the current database row for the id held in objOldDataRow. Rows[0] throws
			// if no row with that id exists.
			String strSQL = String.Format("SELECT * FROM Repeat WHERE id={0}", objOldDataRow["id"]);
			DataSet ds = DataObjectRow.DataSource(strSQL);
			return ds.Tables[0].Rows[0];
		}

		public static int GetCount()
		{
			return Convert.ToInt32(new Repeat().InternalExecuteScalar("SELECT COUNT(ID) FROM Repeat"));
		}

		public static int GetCount(String strField, String strFindExpression)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT COUNT(ID) FROM Repeat WHERE ");
			sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			return Convert.ToInt32(new Repeat().InternalExecuteScalar(sb.ToString()));
		}

		public static List<Repeat> SelectLimited(int offset, int limit)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT ");
			// Limit and OffSet go between SELECT and the column list, so the query is SELECT, then
			// the limit text, then the offset text, then * FROM Repeat.
			sb.Append(SQLFormat.Limit(limit));
			sb.Append(SQLFormat.OffSet(offset));
			sb.Append("* FROM Repeat");

			return new Repeat().SelectInternal(new List<Repeat>(), sb.ToString()) as List<Repeat>;
		}

		public static List<Repeat> SelectWhere(String strField, String strFindExpression, int offset, int limit)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT ");
			sb.Append(" ").Append(SQLFormat.Limit(limit));
			sb.Append(SQLFormat.OffSet(offset));
			sb.Append("* FROM Repeat WHERE ");
			sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			
			return new Repeat().SelectInternal(new List<Repeat>(), sb.ToString()) as List<Repeat>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Repeat> SelectAll()
		{
			return new Repeat().SelectInternal(new List<Repeat>(), "select * from Repeat") as List<Repeat>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Repeat> SelectAll(long lngID)
		{
			// Because id is the key, the list holds one Repeat when the id exists and none
			// otherwise.
			return new Repeat().SelectInternal(new List<Repeat>(), "select * from Repeat where id=" + lngID) as List<Repeat>;
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static Repeat Insert(Repeat t) {
			// Casts the object returned by the inherited Insert back to Repeat.
			return (Repeat)t.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static Repeat Update(Repeat t) {
			return (Repeat)t.Update();
		}
	
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(Repeat t) {
			t.Delete();
		}

		public static DataObjectRow Select(long lngRepeatId)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(" SELECT ");
			sb.Append(" *");
			sb.Append(" FROM");
			sb.Append(" Repeat");
			sb.Append(" WHERE id = ").Append(lngRepeatId);

			DataObjectRow drCon = null;
			// The catch only rethrows, so the caller gets either SelectSingle's result or the same
			// exception type it raised.
			try
			{
				drCon = DataObjectRow.SelectSingle(sb.ToString());	
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return drCon;
		}

		#endregion
	}
}
