namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
	using System.Collections.Generic;
	using System.Data;

	/// <summary>
	/// Ad-hoc SQL with positional ? parameters, with or without a transaction. Subclasses call it
	/// unqualified; DataObjectRow inherits it.
	/// </summary>
	public abstract partial class DataObject
	{
		/// <summary>
		/// Fills a DataSet with the rows of the query. SQL errors throw DataObjectException.
		/// </summary>
		public static DataSet DataSource(string sql, params object[] args)
		{
			return DataSource(sql, (IDbTransaction)null, args);
		}

		public static DataSet DataSource(string sql, IDbTransaction transaction, params object[] args)
		{
			DataSet dataSet = new DataSet();
			new DataObjectRow { Transaction = transaction }.InternalFill(dataSet, "Table", sql, args);
			return dataSet;
		}

		/// <summary>
		/// One DataObjectRow a row; null after an unrecovered error.
		/// </summary>
		public static List<DataObjectRow> Select(string sql, params object[] args)
		{
			return SelectInternalList<DataObjectRow>((IDbTransaction)null, sql, args);
		}

		public static List<DataObjectRow> Select(string sql, IDbTransaction transaction, params object[] args)
		{
			return SelectInternalList<DataObjectRow>(transaction, sql, args);
		}

		/// <summary>
		/// The first row; a row with no fields when nothing matched.
		/// </summary>
		public static DataObjectRow SelectSingle(string sql, params object[] args)
		{
			return (DataObjectRow)new DataObjectRow().SelectInternal(sql, args);
		}

		/// <summary>
		/// Runs a command and returns the rows it touched. SQL errors throw DataObjectException.
		/// </summary>
		public static long ExecuteNonQuery(string sql, params object[] args)
		{
			return ExecuteNonQuery(sql, (IDbTransaction)null, args);
		}

		public static long ExecuteNonQuery(string sql, IDbTransaction transaction, params object[] args)
		{
			return new DataObjectRow { Transaction = transaction }.InternalExecuteNonQuery(sql, args);
		}

		/// <summary>
		/// The first column of the first row; null when no row comes back.
		/// </summary>
		public static object ExecuteScalar(string sql, params object[] args)
		{
			return ExecuteScalar(sql, (IDbTransaction)null, args);
		}

		public static object ExecuteScalar(string sql, IDbTransaction transaction, params object[] args)
		{
			return new DataObjectRow { Transaction = transaction }.InternalExecuteScalar(sql, args);
		}

		protected static List<T> SelectInternalList<T>(string sql, params object[] args) where T : DataObject, new()
		{
			return SelectInternalList<T>((IDbTransaction)null, sql, args);
		}
	}
}
