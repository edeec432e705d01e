/*
 * Maps one database row to an in-memory set of column values and runs ADO.NET reads and writes for
 * it. Values live in a Hashtable keyed by lowercased column name. The indexer, the typed Get
 * overloads and every row loader share that table. Insert, Update and Delete build SQL from its
 * entries plus the subclass's ReadOnlyFields and PrimaryKeyFields. Database methods take the
 * transaction's connection when Transaction is set, otherwise borrow a pooled IntelliConnection
 * that is freed in finally; ? placeholders are bound from values passed in the same order. On an
 * exception the borrowed connection is removed and RecoverConnection decides whether to retry by
 * recursion; otherwise the error is wrapped in DataObjectException or logged with a null result.
 */
namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
	using System;
	using System.Data;
	using System.Text;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Web;
	using TalnoZa.Patterns;
	using Factories;
	using Log;
	using System.Configuration;

	/// <summary>
	/// Summary description for DataObject.
	/// </summary>
	public abstract partial class DataObject
	{
		#region Variables

		/// <summary>
		/// Column values keyed by lowercased name; writes should go through the indexer so keys
		/// stay lowercase and lookups match.
		/// </summary>
		protected Hashtable FieldsHash = new Hashtable();
		/// <summary>
		/// Set by the indexer whenever an assigned value differs from the stored one; loading rows
		/// through the indexer or Add sets it too.
		/// </summary>
		protected bool HasChanged;
		/// <summary>
		/// Concatenated without quoting into every generated statement; Clear sets it to empty.
		/// </summary>
		protected string TableName;

		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// InstallFactory is virtual and called here, so a derived override runs before the derived
		/// constructor body and must not rely on derived fields; it also runs before TableName is
		/// assigned.
		/// </summary>
		public DataObject(string tableName, IDbTransaction transaction = null)
		{
			Transaction = transaction;
			InstallFactory();
			TableName = tableName;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
		}

		~DataObject()
		{
			Dispose(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// When set, every database method uses this transaction's connection and enlists its
		/// commands, and no pooled connection is borrowed or freed. Objects built by
		/// SelectInternalList receive the transaction passed to it.
		/// </summary>
		public IDbTransaction Transaction { get; set; }

		/// <summary>
		/// Lowercases the name on both read and write, so "Title" and "TITLE" address the same
		/// entry; an unknown name reads as null.
		/// </summary>
		public virtual object this[string strField]
		{
			get
			{
				return FieldsHash[strField.ToLower()];

			}
			set
			{
				// Any assignment of a value different from the stored one marks the object
				// changed; the value is stored either way.
				if (FieldsHash[strField.ToLower()] != value)
				{
					HasChanged = true;
				}
				FieldsHash[strField.ToLower()] = value;
			}
		}

		/// <summary>
		/// Columns skipped when Insert and Update build their column lists and when the key lookup
		/// after an insert builds its WHERE clause; IsReadOnlyField matches them
		/// case-insensitively.
		/// </summary>
		protected abstract string[] ReadOnlyFields { get; }
		/// <summary>
		/// Columns that form the WHERE clause of Update and Delete, in array order, and the columns
		/// read back after an insert.
		/// </summary>
		protected abstract string[] PrimaryKeyFields { get; }

		#endregion

		#region Get

		/// <summary>
		/// Returns the stored value boxed as it is when present, otherwise the boxed decimal
		/// default; nothing is converted to decimal, so the caller gets whatever type the reader
		/// supplied.
		/// </summary>
		public object Get(string strName, decimal defaultValue)
		{
			return this[strName] != null && this[strName] != DBNull.Value ? this[strName] : defaultValue;
		}
		/// <summary>
		/// Uses a direct cast, so a stored non-string value throws InvalidCastException; a stored
		/// DBNull yields defaultValue.
		/// </summary>
		public string Get(string strName, string defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return (string)this[strName];
				else
					return defaultValue;
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Convert.ToInt64 accepts any convertible numeric value or numeric string; a decimal 2.5
		/// rounds to even, giving 2, and a value outside the long range throws OverflowException.
		/// Both an absent value and DBNull yield defaultValue.
		/// </summary>
		public long Get(string strName, long defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return Convert.ToInt64(this[strName]);
				else
					return defaultValue;
			}
			else
			{
				return defaultValue;
			}
		}

		public double Get(string strName, double defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return Convert.ToDouble(this[strName]);
				else
					return defaultValue;
			}
			else
			{
				return defaultValue;
			}
		}
		/// <summary>
		/// Convert.ToBoolean turns any non-zero number into true and parses "True" or "False"
		/// case-insensitively; a string such as "1" throws FormatException.
		/// </summary>
		public bool Get(string strName, bool defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return Convert.ToBoolean(this[strName]);
				else
					return defaultValue;
			}
			else
			{
				return defaultValue;
			}
		}
		/// <summary>
		/// Direct cast, so a stored value of any other type throws InvalidCastException; DBNull
		/// yields defaultValue.
		/// </summary>
		public byte[] Get(string strName, byte[] defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return (byte[])this[strName];
				else
					return defaultValue;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Direct unboxing cast, so a stored string is not parsed and throws; absent or DBNull
		/// yields defaultValue.
		/// </summary>
		public DateTime Get(string strName, DateTime defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return (DateTime)this[strName];
				else
					return defaultValue;
			}
			else
			{
				return defaultValue;
			}
		}

		#endregion

		#region Add & Set
		/// <summary>
		/// Add method sets the value for a specified 
		/// field in the underline Hashtable. It simply
		/// calls Set method.
		/// </summary>
		/// <param name="strName">Name of the field</param>
		/// <param name="strValue">Value of the field</param>
		protected void Add(string strName, object strValue)
		{
			// Writes through the indexer, so the key is lowercased and HasChanged is updated;
			// InternalSelect and the key read-back after an insert load columns this way.
			this[strName] = strValue;
		}

		/// <summary>
		/// Set method sets the value for a specified 
		/// field in the underline Hashtable.
		/// </summary>
		/// <param name="fieldName">Name of the field</param>
		/// <param name="fieldValue">Value of the field</param>
		protected void Set(string fieldName, object fieldValue)
		{
			this[fieldName] = fieldValue;
		}

		#endregion

		#region GetDateTime

		/// <summary>
		/// Without a stored value, builds a DateTime on a fixed calendar date whose time of day
		/// comes from defaultValue; days and milliseconds are dropped, so a TimeSpan of
		/// 1.02:30:15.500 gives 02:30:15.
		/// </summary>
		protected DateTime GetDateTime(string strName, TimeSpan defaultValue)
		{
			if (this[strName] != null && this[strName] != DBNull.Value)
				return (DateTime)this[strName];
			else
				return new DateTime(1976, 1, 1, defaultValue.Hours, defaultValue.Minutes, defaultValue.Seconds);
		}

		/// <summary>
		/// Direct unboxing to TimeSpan; absent or DBNull yields defaultValue.
		/// </summary>
		protected TimeSpan Get(string strName, TimeSpan defaultValue)
		{
			if (this[strName] != null)
			{
				if (this[strName] != DBNull.Value)
					return (TimeSpan)this[strName];
				else
					return defaultValue;
			}
			else
			{
				return defaultValue;
			}
		}

		#endregion

		#region Clear

		/// <summary>
		/// Also empties TableName, so statements built afterwards name no table until a subclass
		/// sets it again.
		/// </summary>
		protected void Clear()
		{
			FieldsHash.Clear();
			TableName = "";
		}

		#endregion

		#region internalfill

		/// <summary>
		/// Fills the named table of the given DataSet through the default factory's adapter,
		/// binding objParams to the ? placeholders in order. An unrecovered failure throws
		/// DataObjectException carrying the select command.
		/// </summary>
		protected virtual void InternalFill(DataSet dataSet, string strTable, string strSQL, params object[] objParams)
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbDataAdapter dataAdapter = fac.CreateDataAdapter();

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}

				// The command is disposed at the end of this block, after Fill has finished using
				// it.
				using (IDbCommand SelectCommand = connection.CreateCommand())
				{
					dataAdapter.SelectCommand = SelectCommand;
					dataAdapter.SelectCommand.Transaction = Transaction;

					dataAdapter.SelectCommand.CommandText = fac.ReplaceParametersSQL(strSQL);

					// Parameters must be attached before the Fill call. The adapter is cast to
					// DbDataAdapter because only that class offers Fill with a target table name.
					LoadParameters(BuildParameters(objParams), dataAdapter.SelectCommand, fac);

					((System.Data.Common.DbDataAdapter)dataAdapter).Fill(dataSet, strTable);
				}
			}
			catch (Exception e)
			{
				// The borrowed connection is removed before any retry, and the retry calls
				// GetFreeConnection again.
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				// Each true from TryRecover causes another recursive attempt, so recovery must
				// eventually report false for an error that persists.
				if (RecoverConnection.Instance.TryRecover(e))
				{
					InternalFill(dataSet, strTable, strSQL, objParams);
					return;
				}
				var objectInfo = new DataObjectException(dataAdapter.SelectCommand, e);

				throw objectInfo;
			}
			finally
			{
				// Only pooled connections are released here; a transaction's connection stays open
				// so its owner can commit or roll back.
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}
		}

		#endregion

		#region helpers

		/// <summary>
		/// Static loader that needs no instance. Each row becomes a new T whose Transaction is the
		/// given one, and every column is copied by name through the indexer, so keys are
		/// lowercased and HasChanged is set. An empty result gives an empty list; an unrecovered
		/// error is logged and returns null.
		/// </summary>
		protected static List<T> SelectInternalList<T>(IDbTransaction transaction, string sql, params object[] args) where T : DataObject, new()
		{
			List<T> objList = new List<T>();

			Factory fac = FactoryManager.Instance.DefaultFactory;
			IDbDataAdapter dataAdapter = fac.CreateDataAdapter();

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = transaction.Connection;
				}
				using (IDbCommand SelectCommand = connection.CreateCommand())
				{
					dataAdapter.SelectCommand = SelectCommand;
					dataAdapter.SelectCommand.Transaction = transaction;
					dataAdapter.SelectCommand.CommandText = fac.ReplaceParametersSQL(sql);

					LoadParameters(BuildParameters(args), dataAdapter.SelectCommand, fac);

					IDataReader reader = null;
					try
					{
						reader = dataAdapter.SelectCommand.ExecuteReader();
						while (reader.Read())
						{
							var obj = new T();
							obj.Transaction = transaction;
							for (int i = 0; i < reader.FieldCount; i++)
							{
								obj[reader.GetName(i)] = reader[i];

							}
							objList.Add(obj);
						}
						reader.Close();
					}
					catch (Exception e)
					{
						throw e;
					}
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				// A retry recurses with the original arguments and builds a new list, so rows read
				// before the failure are not kept.
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return SelectInternalList<T>(transaction, sql, args);
				}
				// Logs the SQL, its arguments, the exception and a fixed location tag; the caller
				// then receives null instead of an exception.
				SingletonPattern<DataErrorsCatcher>.Instance.Save(sql, args, e, "DataObject.cs Line 1358");

				return null;
			}
			finally
			{
				if (transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return objList;
		}

		/// <summary>
		/// Appends one CreateNew() object per row to the caller's objList, copying each column by
		/// name, and returns that same list. An unrecovered error is logged and returns null; rows
		/// appended before the failure stay in objList.
		/// </summary>
		protected virtual IList SelectInternal(IList objList, string strSQL, params object[] objParams)
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;
			IDbDataAdapter dataAdapter = fac.CreateDataAdapter();

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}
				using (IDbCommand SelectCommand = connection.CreateCommand())
				{
					dataAdapter.SelectCommand = SelectCommand;
					dataAdapter.SelectCommand.Transaction = Transaction;
					dataAdapter.SelectCommand.CommandText = fac.ReplaceParametersSQL(strSQL);

					LoadParameters(BuildParameters(objParams), dataAdapter.SelectCommand, fac);

					IDataReader reader = null;
					try
					{
						reader = dataAdapter.SelectCommand.ExecuteReader();
						while (reader.Read())
						{
							DataObject dataObject = (DataObject)CreateNew();
							for (int i = 0; i < reader.FieldCount; i++)
							{
								dataObject[reader.GetName(i)] = reader[i];
							}
							objList.Add(dataObject);
						}

						reader.Close();
					}
					catch (Exception e)
					{
						throw e;
					}
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return SelectInternal(objList, strSQL, objParams);
				}
				SingletonPattern<DataErrorsCatcher>.Instance.Save(strSQL, objParams, e, "DataObject.cs Line 1173");

				return null;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return objList;
		}

		/// <summary>
		/// Loads the first row's columns into this object and returns this. Further rows are
		/// ignored, and an empty result leaves the existing fields unchanged but still returns
		/// this. An unrecovered error is logged and returns null.
		/// </summary>
		protected virtual DataObject SelectInternal(string strSQL, params object[] objParams)
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;
			IDbDataAdapter dataAdapter = fac.CreateDataAdapter();

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					// Repeats every 50 ms, with no upper bound on waiting, until the pool yields a
					// wrapper whose Connection is not null.
					while (intelliConnection == null || intelliConnection.Connection == null)
					{
						intelliConnection = IntelliConnection.GetFreeConnection();
						System.Threading.Thread.Sleep(50);
					}
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}
				using (IDbCommand SelectCommand = connection.CreateCommand())
				{
					dataAdapter.SelectCommand = SelectCommand;
					dataAdapter.SelectCommand.Transaction = Transaction;
					dataAdapter.SelectCommand.CommandText = fac.ReplaceParametersSQL(strSQL);

					LoadParameters(BuildParameters(objParams), dataAdapter.SelectCommand, fac);

					IDataReader reader = dataAdapter.SelectCommand.ExecuteReader();
					if (reader.Read())
					{
						for (int i = 0; i < reader.FieldCount; i++)
						{
							this[reader.GetName(i)] = reader[i];
						}
					}
					reader.Close();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return SelectInternal(strSQL, objParams);
				}

				SingletonPattern<DataErrorsCatcher>.Instance.Save(strSQL, objParams, e, "DataObject.cs Line 1157");

				return null;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return this;
		}

		/// <summary>
		/// Loads the parameter values into the specified command
		/// </summary>
		/// <param name="parametersList">arraylist containing parameter values</param>
		/// <param name="command">IDbCommand object</param>
		private static void LoadParameters(ArrayList parametersList, IDbCommand command, Factory fac)
		{
			// Names parameters "0", "1", ... by position using invariant culture, so values must
			// come in the same order as the ? placeholders. For example, values ("abc", 5) become
			// parameter "0" of size 3 and parameter "1" as an Int64.
			int i = 0;

			foreach (object paramValue in parametersList)
			{
				int z = i++;
				AddParameter(z.ToString(CultureInfo.InvariantCulture), paramValue, command, fac);
			}

		}

		//takes parameter array and creates arraylist from it
		private static ArrayList BuildParameters(object[] parameters)
		{
			// A null array gives an empty list and so no parameters; a lone null argument to a
			// params object[] parameter arrives as exactly such a null array.
			ArrayList paramValue = new ArrayList();

			if (parameters != null)
			{
				for (int i = 0; i < (parameters.Length); i++)
				{
					paramValue.Add(parameters[i]);
				}
			}

			return paramValue;
		}

		//AddParameter method adds new parameter to IDbCommand object.
		private static void AddParameter(string strName, object objValue, IDbCommand command, Factory fac)
		{
			// A null value still adds a parameter, with size 0 and a null value, so later
			// parameters keep their positions.
			if (objValue == null)
			{
				command.Parameters.Add(fac.CreateDataParameter(strName, 0, false, null, ParameterDirection.Input, DataRowVersion.Current));

				return;
			}

			//try to identify the type of parameter
			switch (objValue.GetType().FullName)
			{
				case "System.String":
					// Size is the string's current length, so an empty string gets size 0.
					command.Parameters.Add(fac.CreateDataParameter(strName, ((string)objValue).Length, false, (string)objValue, ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.DateTime":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, (DateTime)objValue, ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.TimeSpan":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, (TimeSpan)objValue, ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.Double":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, Convert.ToDouble(objValue), ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.Single":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, Convert.ToSingle(objValue), ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.Decimal":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, Convert.ToDecimal(objValue), ParameterDirection.Input, DataRowVersion.Current));
					break;
				// All listed integer types are widened to Int64; a UInt64 above long.MaxValue
				// makes Convert.ToInt64 throw OverflowException.
				case "System.UInt32":
				case "System.UInt64":
				case "System.Int16":
				case "System.Int32":
				case "System.Int64":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, Convert.ToInt64(objValue), ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.Boolean":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, Convert.ToBoolean(objValue), ParameterDirection.Input, DataRowVersion.Current));
					break;
				case "System.Byte[]":
					command.Parameters.Add(fac.CreateDataParameter(strName, true, (byte[])objValue, ParameterDirection.Input, DataRowVersion.Current));
					break;
				// DBNull adds no parameter at all, so a DBNull value must not get a placeholder;
				// Update and InternalInsert write a literal null for it instead.
				case "System.DBNull":
					break;
				default:
					throw new InvalidOperationException("Tipo de variavel não identificado na consulta !!!!");
			}
		}

		#endregion

		#region ExecuteScalar, ExecuteNonQuery, HasRows

		/// <summary>
		/// Runs a non-query and returns the affected row count reported by the provider. An
		/// unrecovered failure is wrapped in DataObjectException with no command attached.
		/// </summary>
		protected virtual long InternalExecuteNonQuery(string strSQL, params object[] objParams)
		{
			long iRows;

			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;

			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
					connection = Transaction.Connection;

				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;
					comm.CommandText = fac.ReplaceParametersSQL(strSQL);
					LoadParameters(BuildParameters(objParams), comm, fac);

					iRows = comm.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return InternalExecuteNonQuery(strSQL, objParams);
				}

				var objectInfo = new DataObjectException(null, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return Convert.ToInt64(iRows);
		}

		/// <summary>
		/// Returns the first column of the first row, null when the query yields no row, or DBNull
		/// when that cell is null. An unrecovered failure is logged and also returns null, so a
		/// null result can mean either case.
		/// </summary>
		protected virtual object InternalExecuteScalar(string strSQL, params object[] objParams)
		{
			object objValue = null;
			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;

			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
					connection = Transaction.Connection;

				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;
					comm.CommandText = fac.ReplaceParametersSQL(strSQL);
					LoadParameters(BuildParameters(objParams), comm, fac);

					objValue = comm.ExecuteScalar();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return InternalExecuteScalar(strSQL, objParams);
				}

				SingletonPattern<DataErrorsCatcher>.Instance.Save(strSQL, objParams, e, "DataObject.cs Line 807");
				return null;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return objValue;
		}

		/// <summary>
		/// True when the query yields at least one row; only the first row is read. An unrecovered
		/// failure throws DataObjectException carrying the select command.
		/// </summary>
		protected virtual bool InternalHasRows(string sql, params object[] parameters)
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;

			bool hasRows = false;
			IDbDataAdapter result = fac.CreateDataAdapter();

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}

				using (IDbCommand SelectCommand = connection.CreateCommand())
				{
					result.SelectCommand = SelectCommand;
					result.SelectCommand.Transaction = Transaction;

					result.SelectCommand.CommandText = fac.ReplaceParametersSQL(sql);

					LoadParameters(BuildParameters(parameters), result.SelectCommand, fac);

					IDataReader reader = result.SelectCommand.ExecuteReader();

					//if we found at least one element, the function should return true, otherwise false.
					if (reader.Read()) hasRows = true;
					reader.Close();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return InternalHasRows(sql, parameters);
				}

				var objectInfo = new DataObjectException(result.SelectCommand, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return hasRows;
		}

		#endregion

		#region Select

		/// <summary>
		/// Shortcut that matches on a column named ID.
		/// </summary>
		protected virtual int InternalSelect(long iValue)
		{
			return InternalSelect("ID", iValue);
		}

		/// <summary>
		/// Loads the first row where sField equals iValue into this object and returns 1, or 0 when
		/// no row matches. The value is concatenated into the text: TableName BOOK, sField ID and
		/// 42 give "SELECT * FROM BOOK WHERE ID = 42".
		/// </summary>
		protected virtual int InternalSelect(string sField, long iValue)
		{
			int iResult = 0;

			Factory fac = FactoryManager.Instance.DefaultFactory;

			string sSQL = "SELECT * FROM " + TableName + " WHERE " + sField + " = " + iValue;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}
				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;
					comm.CommandText = fac.ReplaceParametersSQL(sSQL);
					IDataReader reader = comm.ExecuteReader();
					if (reader.Read())
					{
						// Columns go through Add, so loading also sets HasChanged wherever a value
						// differs from the one held.
						for (int i = 0; i < reader.FieldCount; i++)
							Add(reader.GetName(i), reader[i]);
						iResult = 1;
					}

					reader.Close();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					return InternalSelect(sField, iValue);
				}

				var objectInfo = new DataObjectException(null, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return iResult;
		}

		#endregion

		#region Insert, Update, Delete

		public virtual bool IsChanged()
		{
			return HasChanged;
		}

		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert)]
		public virtual DataObject Insert()
		{
			return InternalInsert(true);
		}
		/// <summary>
		/// Builds UPDATE ... SET from every non-read-only field and a WHERE clause from
		/// PrimaryKeyFields, binding values by position in the order they are appended. Key columns
		/// normally appear in ReadOnlyFields, so they are matched but not assigned.
		/// </summary>
		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update)]
		public virtual DataObject Update()
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}
				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;

					StringBuilder sb = new StringBuilder();
					sb.Append("UPDATE " + TableName + " SET ");

					ArrayList paramsList = new ArrayList();
					string chavePrimaria = string.Empty;

					int i = 0;

					// Hashtable order is unspecified, but this one loop appends each column and
					// its value together, so placeholders and parameters stay aligned. In one
					// possible order, fields id, title "X" and year DBNull, with id read-only and
					// the key, give "UPDATE BOOK SET title=?,year=null WHERE id=?" with parameters
					// "X" and then the id.
					foreach (string strField in FieldsHash.Keys)
					{
						if (IsReadOnlyField(strField))
						{
							continue;
						}
						if (i != 0)
						{
							sb.Append(",");
						}
						// Both null and DBNull become a literal null, which matches AddParameter
						// adding nothing for DBNull.
						if (this[strField] == null)
						{
							sb.Append(strField).Append("=null");
						}
						else if (this[strField] == DBNull.Value)
						{
							sb.Append(strField).Append("=null");
						}
						else
						{
							sb.Append(strField).Append("=?");
							paramsList.Add(this[strField]);
						}
						i++;
					}

					i = 0;

					// When PrimaryKeyFields is empty, no WHERE clause is appended and the
					// statement applies to every row of the table.
					foreach (string strField in PrimaryKeyFields)
					{
						sb.Append((i != 0) ? " AND " : " WHERE ");
						sb.Append(strField);
						sb.Append("=?");
						paramsList.Add(this[strField]);
						// Ends up holding the last key name, which is passed to LogGenerator.
						chavePrimaria = strField;

						i++;
					}

					// LogGenerator is called with operation code 1 for every table except
					// TOP_MESSAGE, before the statement runs.
					if (TableName != "TOP_MESSAGE")
					{
						LogCreated logC = new LogCreated();
						logC.LogGenerator(1, TableName, FieldsHash, chavePrimaria, ReadOnlyFields);
					}

					LoadParameters(paramsList, comm, fac);

					comm.CommandText = fac.ReplaceParametersSQL(sb.ToString());
					comm.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					// On recovery the whole statement is rebuilt from the current fields and run
					// again.
					return Update();
				}

				var objectInfo = new DataObjectException(null, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return this;
		}

		/// <summary>
		/// Deletes the row matched by PrimaryKeyFields using positional parameters, calling
		/// LogGenerator with operation code 2 before the statement runs. As in Update, an empty key
		/// list means no WHERE clause.
		/// </summary>
		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete)]
		public virtual void Delete()
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}
				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;

					ArrayList paramsList = new ArrayList();

					StringBuilder sb = new StringBuilder();
					sb.Append("DELETE FROM  " + TableName);

					int i = 0;
					string chavePrimaria = string.Empty;

					//Gero a SQL para as chaves primarias
					foreach (string strField in PrimaryKeyFields)
					{
						sb.Append((i != 0) ? " AND " : " WHERE ");
						sb.Append(strField);
						sb.Append("=?");
						paramsList.Add(this[strField]);
						i++;
					}

					LogCreated logC = new LogCreated();
					logC.LogGenerator(2, TableName, FieldsHash, chavePrimaria, ReadOnlyFields);

					LoadParameters(paramsList, comm, fac);

					comm.CommandText = fac.ReplaceParametersSQL(sb.ToString());
					comm.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					Delete();
					return;
				}

				var objectInfo = new DataObjectException(null, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}
		}

		/// <summary>
		/// Runs the same delete as Delete but does not call LogGenerator, and names each parameter
		/// after its key field instead of its position.
		/// </summary>
		protected virtual void InternalDelete()
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;
			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}
				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;

					StringBuilder sb = new StringBuilder();
					sb.Append("DELETE FROM  " + TableName);

					int i = 0;

					foreach (string strField in PrimaryKeyFields)
					{
						sb.Append((i != 0) ? " AND " : " WHERE ");
						sb.Append(strField);
						sb.Append("=?");
						// Parameters are added in key order, matching the ? placeholders appended
						// just before.
						AddParameter(strField, this[strField], comm, fac);
						i++;
					}

					comm.CommandText = fac.ReplaceParametersSQL(sb.ToString());
					comm.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{
					InternalDelete();
					return;
				}

				var objectInfo = new DataObjectException(null, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}
		}

		/// <summary>
		/// Inserts every non-read-only field. When boolReturnID is true, it then reads the key
		/// columns of the newest matching row back into this object, so keys generated by the
		/// database become visible. Insert calls it with true.
		/// </summary>
		protected virtual DataObject InternalInsert(bool boolReturnID)
		{
			Factory fac = FactoryManager.Instance.DefaultFactory;

			IDbConnection connection = null;
			IntelliConnection intelliConnection = null;

			try
			{
				if (Transaction == null)
				{
					intelliConnection = IntelliConnection.GetFreeConnection();
					connection = intelliConnection.Connection;
				}
				else
				{
					connection = Transaction.Connection;
				}

				ArrayList paramsList = new ArrayList();
				//insert db object into db table
				using (IDbCommand comm = connection.CreateCommand())
				{
					comm.Transaction = Transaction;

					StringBuilder sb = new StringBuilder();
					sb.Append("INSERT INTO " + TableName + " ( ");

					StringBuilder parm = new StringBuilder();
					parm.Append(" values ( ");

					int i = 0;
					// Null, DBNull and DateTime.MinValue all become a literal null in the values
					// list; any other value gets a ? and a parameter in the same pass. The two
					// branches differ only in the leading comma written before every column after
					// the first.
					foreach (string strField in FieldsHash.Keys)
					{
						if (IsReadOnlyField(strField))
						{
							continue;
						}
						if (i != 0)
						{
							sb.Append("," + strField);
							if (this[strField] == null)
							{
								parm.Append(",null");
							}
							else if (this[strField].GetType().FullName != "System.DBNull")
							{
								if ((this[strField].GetType().FullName == "System.DateTime"))
								{
									// DateTime.MinValue serves as the marker for no date and is
									// written as null.
									if (Convert.ToDateTime(this[strField]) == DateTime.MinValue)
									{
										parm.Append(",null");
									}
									else
									{
										parm.Append(",?");
										paramsList.Add(this[strField]);
									}
								}
								else
								{
									parm.Append(",?");
									paramsList.Add(this[strField]);
								}
							}
							else
							{
								parm.Append(",null");
							}
						}
						else
						{
							sb.Append(strField);
							if (this[strField] == null)
							{
								parm.Append("null");
							}
							else if (this[strField].GetType().FullName != "System.DBNull")
							{
								if ((this[strField].GetType().FullName == "System.DateTime"))
								{
									if (Convert.ToDateTime(this[strField]) == DateTime.MinValue)
									{
										parm.Append("null");
									}
									else
									{
										parm.Append("?");
										paramsList.Add(this[strField]);
									}
								}
								else
								{
									parm.Append("?");
									paramsList.Add(this[strField]);
								}
							}
							else
							{
								parm.Append("null");
							}
						}
						i++;
					}

					// For example, with id read-only, title "X" and created DateTime.MinValue this
					// yields "INSERT INTO BOOK ( title,created) values ( ?,null)" with the single
					// parameter "X".
					sb.Append(")" + parm + ")");

					var log = new LogCreated();
					// LogGenerator is called with operation code 0 and no key name before the
					// insert runs.
					log.LogGenerator(0, TableName, FieldsHash, string.Empty, ReadOnlyFields);

					LoadParameters(paramsList, comm, fac);
					comm.CommandText = fac.ReplaceParametersSQL(sb.ToString());
					comm.ExecuteNonQuery();
				}

				//update object with primary keys
				if (boolReturnID)
				{
					using (IDbCommand comm = connection.CreateCommand())
					{
						comm.Transaction = Transaction;

						// paramsList is reused for the key lookup, so the insert values are
						// cleared first.
						paramsList.Clear();

						StringBuilder sb = new StringBuilder();
						sb.Append("SELECT ");

						int i = 0;
						foreach (string strField in PrimaryKeyFields)
						{
							if (i != 0)
								sb.Append(", ");
							sb.Append(strField);
							i++;
						}

						// With no key fields, no SELECT is issued and nothing is read back.
						if (i != 0)
						{
							sb.Append(" FROM ").Append(TableName);

							i = 0;

							foreach (string name in FieldsHash.Keys)
							{
								// Matches the inserted row on every non-null, non-read-only,
								// non-byte-array field: strings use LIKE, MinValue dates and
								// DBNull use IS NULL, and other values use equality. Continuing
								// the example: "SELECT id FROM BOOK WHERE title like ? AND created
								// is null ORDER BY id DESC".
								if (this[name] != null && !IsReadOnlyField(name) && this[name].GetType().FullName != "System.Byte[]")
								{
									sb.Append(i != 0 ? " AND " : " WHERE ");
									if ((this[name] is String))
									{
										sb.Append(name).Append(" like ? ");
										paramsList.Add(this[name]);
									}
									else if (this[name] is DateTime)
									{
										if (Convert.ToDateTime(this[name]) == DateTime.MinValue)
										{
											sb.Append(name).Append(" is null ");
										}
										else
										{
											sb.Append(name).Append("=? ");
											paramsList.Add(this[name]);
										}
									}
									else if (this[name] == DBNull.Value)
									{
										sb.Append(name).Append(" is null ");
									}
									else
									{
										sb.Append(name).Append("=? ");
										paramsList.Add(this[name]);
									}
									i++;
								}
							}

							// Descending key order puts the highest key first, and that row is
							// taken as the one just inserted when several rows share the same
							// values.
							sb.Append(" ORDER BY ");
							i = 0;
							foreach (string strField in PrimaryKeyFields)
							{
								if (i != 0)
								{
									sb.Append(",");
								}
								sb.Append(strField + " DESC ");
								i++;
							}

							LoadParameters(paramsList, comm, fac);
							comm.CommandText = fac.ReplaceParametersSQL(sb.ToString());
							IDataReader reader = comm.ExecuteReader();

							// Only the first row's values are copied back, through Add.
							if (reader.Read())
							{
								i = 0;
								for (; i < reader.FieldCount; i++)
								{
									Add(reader.GetName(i), reader[i]);
								}
							}
							else
							{
								reader.Close();
								reader = comm.ExecuteReader();
							}

							reader.Close();
						}
					}
				}
			}
			catch (Exception e)
			{
				if (intelliConnection != null)
				{
					intelliConnection.Remove();
				}
				if (RecoverConnection.Instance.TryRecover(e))
				{

					return InternalInsert(boolReturnID);

				}
				var objectInfo = new DataObjectException(null, e);

				throw objectInfo;
			}
			finally
			{
				if (Transaction == null && intelliConnection != null)
				{
					intelliConnection.Free();
				}
			}

			return this;
		}

		#endregion

		#region Abstracts

		/// <summary>
		/// This function creates a new object of specific dataobject class.
		/// </summary>
		public abstract DataObject CreateNew();

		#endregion

		#region Helpers

		/// <summary>
		/// This function checks whether the specified field is read only.
		/// For example, every class should return its primary key as read only
		/// field, because primary key values should not be changed.
		/// </summary>
		/// <param name="field">field for checking</param>
		private bool IsReadOnlyField(string field)
		{
			// Compares lowercased names, so the check ignores case; keys in FieldsHash are already
			// lowercase.
			foreach (string strReadOnlyField in ReadOnlyFields)
			{
				if (strReadOnlyField.ToLower() == field.ToLower())
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Lowercases the string, then capitalises the first letter of each word that is longer
		/// than three characters, or that is non-empty and does not start with "d". So "CASA DO
		/// POVO" becomes "Casa do Povo". Empty words from repeated spaces are left out of the
		/// result. str must not be null.
		/// </summary>
		public static string GetStringDefaultFormat(string str)
		{
			str = str.ToLower();

			string[] words = str.Split(' ');
			StringBuilder result = new StringBuilder();
			for (int j = 0; j < words.Length; j++)
			{
				words[j] = words[j].Replace(" ", string.Empty);

				// && binds tighter than ||, so this reads as length > 3 OR (non-empty AND not
				// starting with "d"); words of up to three letters that start with "d" stay
				// lowercase.
				if (words[j].Length > 3 || words[j].Length > 0 &&
					 !words[j].Substring(0, 1).Equals("d"))
				{
					string primeiroCaracter = words[j].Substring(0, 1).ToUpper();
					words[j] = primeiroCaracter + words[j].Substring(1);
				}

				if (words[j].Length > 0)
				{
					result.Append(words[j]).Append(j == words.Length - 1 ? "" : " ");
				}

			}

			return result.ToString();
		}

		#endregion
		/// <summary>
		/// Acts only inside a web request, where HttpContext.Current is set, and only while no
		/// default factory exists. It installs a factory from the AppStrConnection app setting when
		/// that setting is not blank, and turns IntelliConnection pooling off either way. Outside a
		/// web request it does nothing, so a factory must be installed elsewhere before any query.
		/// </summary>
		protected virtual void InstallFactory()
		{
			if (HttpContext.Current != null)
			{
				if (FactoryManager.Instance.DefaultFactory == null)
				{
					string custom = ConfigurationManager.AppSettings["AppStrConnection"];
					if (!IsEmpty(custom))
					{
						FactoryManager.Instance.InstallFactory(custom);
					}
					IntelliConnection.PoolingActive = false;
				}
			}
		}


		/// <summary>
		/// Returns true for null, empty or whitespace-only input.
		/// </summary>
		private bool IsEmpty(string input)
		{
			if (string.IsNullOrEmpty(input))
				return true;

			if (string.IsNullOrWhiteSpace(input))
				return true;

			return false;
		}
	}
}
