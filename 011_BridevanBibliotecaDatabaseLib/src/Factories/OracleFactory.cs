/*
 * Implements the library's Factory contract with Oracle managed data access. One OracleConnection,
 * built from the given string, is shared by CreateConnection and Connection, while
 * CreateNewConnection hands out a separate connection with the same string. The
 * CreateDataParameter overloads map each CLR type to an OracleDbType and name the parameter after
 * the column plus the row version, with the column as its source column. Like builds a comparison
 * that ignores case and the listed accents by applying UPPER and TRANSLATE to both sides. The
 * paging helpers return empty text and ReplaceParametersSQL returns its input unchanged.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data;
using System.Text;

using Oracle.ManagedDataAccess.Client;
using System.Runtime.InteropServices;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// Summary description for OracleFactory.
    /// </summary>
    internal class OracleFactory : Factory, IDisposable
    {
        /// <summary>
        /// Returns an empty string, not the connection's string.
        /// </summary>
        public string GetConnectionString()
        {
            return string.Empty;
        }

        #region Atributos
        /// <summary>
        /// Shared by every caller of CreateConnection and Connection; Dispose also locks on it.
        /// </summary>
        protected OracleConnection connection = new OracleConnection();
        #endregion Atributos

        public OracleFactory(string connectionString)
        {
            connection.ConnectionString = connectionString;
        }

        public IDbConnection CreateConnection()
        {
            // Same instance on every call, so closing or disposing it affects all users.
            return connection;
        }

        public IDbConnection CreateNewConnection()
        {
            // A separate connection that the caller owns and must dispose.
            OracleConnection newConnection = new OracleConnection();
            newConnection.ConnectionString = connection.ConnectionString;
            return newConnection;
        }

        public IDbConnection Connection
        {
            get
            {
                return connection;
            }
        }

        public IDbDataAdapter CreateDataAdapter()
        {
            return new OracleDataAdapter();
        }

        public DbDataAdapter CreateDbDataAdapter()
        {
            return new OracleDataAdapter();
        }

        public IDbCommand CreateCommand()
        {
            // Alteração feita para suportar campos do tipo Text que não trunquem no fechamento do DataReader
            OracleCommand comm = new OracleCommand();
            // Sets the amount of LONG column data fetched with each row to 2000.
            comm.InitialLONGFetchSize = 2000;
            return comm;
        }

        public IDbDataParameter CreateDataParameter(string columName, int columnSize, bool isNullable, string columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // Example: column "NOME" with DataRowVersion.Current gives a Varchar2 parameter named
            // "NOMECurrent" whose source column is "NOME".
            return new OracleParameter(columName + version.ToString(), OracleDbType.Varchar2, columnSize, direction, isNullable, 0, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, int columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // Int32 with size 4 and precision 10.
            return new OracleParameter(columName + version.ToString(), OracleDbType.Int32, 4, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, short columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OracleParameter(columName + version.ToString(), OracleDbType.Int16, 2, direction, isNullable, 5, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, long columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OracleParameter(columName + version.ToString(), OracleDbType.Int64, 8, direction, isNullable, 0, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // byte and bool both map to OracleDbType.Byte with size 1.
            return new OracleParameter(columName + version.ToString(), OracleDbType.Byte, 1, direction, isNullable, 1, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, float columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // float maps to Single with size 8 and precision 10.
            return new OracleParameter(columName + version.ToString(), OracleDbType.Single, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, double columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OracleParameter(columName + version.ToString(), OracleDbType.Double, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, decimal columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OracleParameter(columName + version.ToString(), OracleDbType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, bool columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OracleParameter(columName + version.ToString(), OracleDbType.Byte, 1, direction, isNullable, 1, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, DateTime columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // DateTime maps to TimeStamp and TimeSpan to IntervalDS, both with size 0.
            return new OracleParameter(columName + version.ToString(), OracleDbType.TimeStamp, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, TimeSpan columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OracleParameter(columName + version.ToString(), OracleDbType.IntervalDS, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte[] columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // byte arrays map to Blob.
            return new OracleParameter(columName + version.ToString(), OracleDbType.Blob, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public DbParameter CreateDbParameter(string name, object value)
        {
            // Only name and value are given, so the provider infers the type from the value.
            return new OracleParameter(name, value);
        }

        /// <summary>
        /// Example: Like("nome", "José!", true, true) compares the folded field with
        /// UPPER(TRANSLATE('%José_%' ...)), and TRANSLATE turns José into JOSE; a null condition
        /// throws NullReferenceException in ExtractSymbols.
        /// </summary>
        public string Like(string field, string condition, bool startFree, bool endFree)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("UPPER(TRANSLATE(");
            sb.Append(field);
            // TRANSLATE replaces each character in the first list with the character at the same
            // position in the second, and the same lists are applied to the pattern.
            sb.Append(",\r\n                        'ÁÇÉÍÓÚÀÈÌÒÙÂÊÎÔÛÃÕËÜáçéíóúàèìòùâêîôûãõëü',\r\n                        'ACEIOUAEIOUAEIOUAOEUaceiouaeiouaeiouaoeu'))");
            sb.Append(" like ");
            sb.Append("UPPER(TRANSLATE(");
            sb.Append("'");
            if (startFree)
            {
                sb.Append("%");
            }

            // Symbols, including quotes, become '_', so no quote escaping is needed; in LIKE '_'
            // then matches any single character in that place.
            sb.Append(ExtractSymbols(condition));

            if (endFree)
            {
                sb.Append("%");
            }

            sb.Append("' ");
            sb.Append(",\r\n                        'ÁÇÉÍÓÚÀÈÌÒÙÂÊÎÔÛÃÕËÜáçéíóúàèìòùâêîôûãõëü',\r\n                        'ACEIOUAEIOUAEIOUAOEUaceiouaeiouaeiouaoeu'))");

            return sb.ToString();
        }

        private string ExtractSymbols(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                // IsLetter accepts accented letters, so TRANSLATE can fold them; spaces are kept
                // too.
                if (!char.IsNumber(c) && !char.IsLetter(c) && c != ' ')
                    sb.Append("_");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public string OffSet(long intFirstRegister)
        {
            // No paging clause is produced for Oracle.
            return string.Empty;
        }

        public string Limit(long intLimit)
        {
            return string.Empty;
        }

        public string ReplaceParametersSQL(string strSql)
        {
            // Parameter markers are passed through as written.
            return strSql;
        }

        #region IDisposable Members

        //Realizando o Dispose das estancias do Banco em Memória, caso esteja em uso por outra thread
        //Você irá esperar até a liberação do objeto.
        public void Dispose()
        {
            lock (connection)
            {
                connection.Dispose();
            }
        }

        #endregion
        /// <summary>
        /// The enum name is lower-cased into EXTRACT and strValue is inserted as raw SQL.
        /// </summary>
        public string DatePart(SQLFormat.EnumDatePartType enumDatePartType, string strValue)
        {
            // Example: DatePart(Year, "dt") gives "extract(year from dt)".
            return string.Format("extract({0} from {1})", enumDatePartType.ToString().ToLower(), strValue);
        }

        /// <summary>
        /// Does nothing for Oracle.
        /// </summary>
        public void ClearAllPools()
        {
        }
    }
}
