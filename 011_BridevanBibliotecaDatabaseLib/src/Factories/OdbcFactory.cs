/*
 * Implements the Factory contract for ODBC data sources. One OdbcConnection is built from the
 * constructor string, its InfoMessage event is routed to a console logger, and the same string is
 * kept for GetConnectionString. The shared connection comes back from CreateConnection and
 * Connection, while CreateNewConnection makes independent connections with the same string. The
 * parameter overloads map CLR types to OdbcType and name each parameter as column plus
 * DataRowVersion, and Like builds a plain LIKE filter. Dispose disposes the shared connection
 * while holding FactoryManager.ConnectionMutex.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// The shared connection and its original string are readonly fields, so neither can be
    /// replaced after construction.
    /// </summary>
    public class OdbcFactory : Factory, IDisposable
    {
        /// <summary>
        /// Readonly, so the instance is fixed, but its ConnectionString and open state can still
        /// change through Connection.
        /// </summary>
        private readonly OdbcConnection _connection = new OdbcConnection();
        private readonly string _connectionString;
        /// <summary>
        /// Constructors
        /// </summary>
        public OdbcFactory(string connectionString)
        {
            // The handler is attached once, here, so info messages on the shared connection are
            // logged from its first use; connections made by CreateNewConnection get no handler.
            _connection.ConnectionString = connectionString;
            _connection.InfoMessage += new OdbcInfoMessageEventHandler(HandleInfoEvents);
            // The readonly field is still null during construction, so it receives the
            // constructor's string through Clone; a null connectionString makes Clone throw.
            if (_connectionString == null) _connectionString = (string) connectionString.Clone();
        }

        public string GetConnectionString()
        {
            // Returns the string as given to the constructor, even if the connection's
            // ConnectionString is later changed through Connection.
            return _connectionString;
        }

        public void HandleInfoEvents(object sender, OdbcInfoMessageEventArgs e)
        {
            // Runs on each InfoMessage from the shared connection: it writes a header line, then
            // the message, SQLState and native error code for every OdbcError in the event.
            Console.WriteLine("An event was thrown");

            foreach (OdbcError err in e.Errors)
            {
                Console.WriteLine("Errors: " + err.Message);
                Console.WriteLine("SQLState: " + err.SQLState);
                Console.WriteLine("Native: " + err.NativeError.ToString());
            }
        }

        #region Creation methods
        /// <summary>
        /// Get the ADO.NET Connection
        /// </summary>
        public virtual IDbConnection CreateConnection()
        {
            // Returns the same shared instance as Connection on every call.
            return _connection;
        }

        /// <summary>
        /// Create a new OdbcConnection
        /// </summary>
        public IDbConnection CreateNewConnection()
        {
            // A new, closed connection with the same string and no InfoMessage handler; the caller
            // owns and disposes it.
            OdbcConnection connOdbc = new OdbcConnection();
            connOdbc.ConnectionString = _connection.ConnectionString;
            return connOdbc;
        }
        /// <summary>
        /// Get the connection
        /// </summary>
        public IDbConnection Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Create a new OdbcDataAdapter
        /// </summary>
        public IDbDataAdapter CreateDataAdapter()
        {
            // A bare adapter; the caller attaches its commands.
            return new OdbcDataAdapter();
        }

        public DbDataAdapter CreateDbDataAdapter()
        {
            // The same adapter type, returned as DbDataAdapter.
            return new OdbcDataAdapter();
        }

        /// <summary>
        /// Create a new OdbcCommand
        /// </summary>
        public IDbCommand CreateCommand()
        {
            // No connection is set; the caller assigns one.
            return new OdbcCommand();
        }

        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, int columnSize, bool isNullable, string columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // The name is the column plus the DataRowVersion name, for example "NAMEOriginal". The
            // parameter takes the given direction.
            return new OdbcParameter(columName + version.ToString(), OdbcType.VarChar, columnSize, direction, isNullable, 0, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, int columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // int maps to OdbcType.Int with size 4 and precision 10, and the name gets the version
            // suffix as in the string overload.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Int, 4, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, long columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // long maps to BigInt with size 8.
            return new OdbcParameter(columName + version.ToString(), OdbcType.BigInt, 8, direction, isNullable, 0, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, bool columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // bool maps to OdbcType.Bit with size 1.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Bit, 1, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, short columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // short maps to SmallInt with size 2 and precision 5.
            return new OdbcParameter(columName + version.ToString(), OdbcType.SmallInt, 2, direction, isNullable, 5, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, Byte columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // byte maps to TinyInt with size 1 and precision 1.
            return new OdbcParameter(columName + version.ToString(), OdbcType.TinyInt, 1, direction, isNullable, 1, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, float columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // float maps to Decimal with size 8, precision 10 and scale 0, the same as the double
            // and decimal overloads below.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, DateTime columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // DateTime maps to OdbcType.DateTime with size 0.
            return new OdbcParameter(columName + version.ToString(), OdbcType.DateTime, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, TimeSpan columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // TimeSpan maps to OdbcType.Time with size 0.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Time, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new OdbcDataParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte[] columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // byte[] maps to OdbcType.Binary with size 0.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Binary, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public DbParameter CreateDbParameter(string name, object value)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Builds "field like '%pattern%' ", adding % only on the requested sides. Single quotes in
        /// the condition are doubled, so "d'avila" gives 'd''avila', before
        /// SQLFormat.ToAccentInsensitive is applied. This method does no upper-casing, and % or _
        /// in the condition still act as wildcards; field is inserted verbatim.
        /// </summary>
        public string Like(string field, string condition, bool startFree, bool endFree)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(field);
            sb.Append(" like ");
            sb.Append(" '");
            if (startFree) sb.Append("%");
            // A null condition reaches ToAccentInsensitive as null instead of failing on Replace.
            sb.Append(SQLFormat.ToAccentInsensitive(condition == null ? null : condition.Replace("'", "''")));
            if (endFree) sb.Append("%");
            sb.Append("' ");

            return sb.ToString();
        }

        public void Dispose()
        {
            try
            {
                // Waiting on the shared ConnectionMutex orders this Dispose with other code that
                // waits on the same mutex; the finally block releases it even if Dispose throws.
                FactoryManager.ConnectionMutex.WaitOne();
                _connection.Dispose();
            }
            finally
            {
                FactoryManager.ConnectionMutex.ReleaseMutex();
            }
        }

        #region Outros
        public string OffSet(long intFirstRegister)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public string Limit(long intLimit)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// ReplaceParametersSQL - Replace all "?" by specif parameter
        /// </summary>
        public string ReplaceParametersSQL(string strSql)
        {
            // Returns strSql unchanged, so ? placeholders reach the ODBC driver as positional
            // markers.
            return strSql;
        }

        public string DatePart(SQLFormat.EnumDatePartType enumDatePartType, string strValue)
        {
            throw new NotImplementedException();
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, double columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // double maps to Decimal with size 8, precision 10 and scale 0.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, decimal columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // decimal uses the same Decimal mapping as float and double.
            return new OdbcParameter(columName + version.ToString(), OdbcType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        #endregion

        public IDbTransaction CreateTransaction()
        {
            throw new NotImplementedException();
        }


        public void ClearAllPools()
        {
        }
    }
}
