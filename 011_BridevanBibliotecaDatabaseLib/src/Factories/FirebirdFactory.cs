/*
 * Implements the Factory contract for Firebird. It keeps one FbConnection configured from the
 * constructor's connection string and hands it out as the shared connection. It also creates new
 * connections with the same string, plus adapters, commands, typed parameters and transactions on
 * the shared connection. Alongside these it builds Firebird SQL fragments: SIMILAR TO text
 * filters, FIRST/SKIP paging clauses and EXTRACT date parts. The typed parameter overloads pick an
 * FbDbType from the CLR type of the value and name each parameter after its source column plus the
 * DataRowVersion. Dispose disposes the shared connection under a lock on that object.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// Each instance owns one FbConnection; CreateConnection, Connection and CreateTransaction use
    /// that object, while CreateNewConnection only copies its connection string.
    /// </summary>
    public class FirebirdFactory : Factory, IDisposable
    {
        #region Propriedades
        /// <summary>
        /// Returns string.Empty whatever string the constructor received; the configured string is
        /// read through Connection.ConnectionString instead.
        /// </summary>
        public string GetConnectionString()
        {
            return string.Empty;
        }
        /// <summary>
        /// Created empty at field initialisation and given its string by the constructor; it stays
        /// closed until some caller opens it.
        /// </summary>
        protected FbConnection connection = new FbConnection();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// </summary>
        public FirebirdFactory(string connectionString)
        {
            // Only stores the string on the shared connection; nothing is opened here.
            this.connection.ConnectionString = connectionString;
        }
        #endregion

        #region Creation methods
        /// <summary>
        /// Get the ADO.NET Connection
        /// </summary>
        public virtual IDbConnection CreateConnection()
        {
            // Returns the same shared instance on every call, the same object as Connection, so
            // all callers share its open/closed state and any transaction begun on it.
            return this.connection;
        }
        /// <summary>
        /// Create a new FbConnection
        /// </summary>
        public virtual IDbConnection CreateNewConnection()
        {
            // A separate, closed connection with the shared one's connection string; the caller
            // opens and disposes it, and this factory's Dispose does not touch it.
            FbConnection connFb = new FbConnection();
            connFb.ConnectionString = this.connection.ConnectionString;
            return connFb;
        }
        /// <summary>
        /// Get the connection
        /// </summary>
        public IDbConnection Connection
        {
            get { return this.connection; }
        }

        /// <summary>
        /// Create a new FbDataAdapter
        /// </summary>
        public IDbDataAdapter CreateDataAdapter()
        {
            // Returned with no commands or connection; the caller attaches commands built by
            // CreateCommand.
            return new FbDataAdapter();
        }

        /// <summary>
        /// Same adapter type as CreateDataAdapter, typed as DbDataAdapter for callers that need the
        /// System.Data.Common Fill and Update overloads.
        /// </summary>
        public DbDataAdapter CreateDbDataAdapter()
        {
            return new FbDataAdapter();
        }

        /// <summary>
        /// Create a new FbCommand
        /// </summary>
        public IDbCommand CreateCommand()
        {
            // The command has no connection or transaction; the caller sets both.
            return new FbCommand();
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, int columnSize, bool isNullable, string columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // The name is the column plus the DataRowVersion name, so "NAME" with Current becomes
            // "NAMECurrent". This lets an Original and a Current parameter for one column share a
            // command. The parameter takes the given direction.
            // SourceColumn stays the bare column name.
            return new FbParameter(columName + version.ToString(), FbDbType.VarChar, columnSize, direction, isNullable, 0, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, int columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // int maps to FbDbType.Integer with size 4, precision 10 (2147483647 has ten digits)
            // and scale 0; as in the string overload the name gets the version suffix, e.g. ID
            // with Original becomes IDOriginal.
            return new FbParameter(columName + version.ToString(), FbDbType.Integer, 4, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, long columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // long maps to BigInt with size 8; precision and scale are left at 0.
            return new FbParameter(columName + version.ToString(), FbDbType.BigInt, 8, direction, isNullable, 0, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, short columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // short maps to SmallInt with size 2 and precision 5, since 32767 has five digits.
            return new FbParameter(columName + version.ToString(), FbDbType.SmallInt, 2, direction, isNullable, 5, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, Byte columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // A byte goes to a Numeric with size 1, precision 1 and scale 0; the bool overload
            // below uses the same mapping.
            return new FbParameter(columName + version.ToString(), FbDbType.Numeric, 1, direction, isNullable, 1, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, bool columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // bool shares the byte overload's Numeric mapping with size 1, precision 1 and scale
            // 0.
            return new FbParameter(columName + version.ToString(), FbDbType.Numeric, 1, direction, isNullable, 1, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, float columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // float goes to Decimal with size 8, precision 10 and scale 0; the double and decimal
            // overloads at the end of the class use the same settings.
            return new FbParameter(columName + version.ToString(), FbDbType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, DateTime columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // DateTime maps to TimeStamp, which holds both date and time, with size 0 and
            // precision 10.
            return new FbParameter(columName + version.ToString(), FbDbType.TimeStamp, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, TimeSpan columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // TimeSpan maps to Time with the same size 0 and precision 10 as the timestamp
            // overload.
            return new FbParameter(columName + version.ToString(), FbDbType.Time, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte[] columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // byte[] maps to Binary with size 0 and precision 10.
            return new FbParameter(columName + version.ToString(), FbDbType.Binary, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        /// <summary>
        /// Create a new FbParameter
        /// </summary>
        public DbParameter CreateDbParameter(string name, object value)
        {
            // Unlike the CreateDataParameter overloads, the name is used exactly as given with no
            // version suffix, and the provider infers the type from value.
            return new FbParameter(name, value);
        }
        #endregion

        /// <summary>
        /// Replaces every character that is not a letter, digit or space with an underscore, so
        /// "d'avila-2" becomes "d_avila_2". In a SIMILAR TO pattern an underscore matches any one
        /// character, so the symbol still matches itself while quotes and pattern characters such
        /// as %, | or ( never appear in the literal.
        /// </summary>
        private string ExtractSymbols(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                // Char.IsLetter and Char.IsNumber accept Unicode letters and digits, so accented
                // letters such as É pass through unchanged to the accent step in FormatLikeValue.
                if (!Char.IsNumber(c) && !Char.IsLetter(c) && c != ' ')
                {
                    sb.Append("_");
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds UPPER(cast(field as varchar(250))) SIMILAR TO 'pattern', where pattern is
        /// FormatLikeValue(condition) with % added on the requested sides. For example, condition
        /// "ab-c" with startFree true and endFree false gives "%AB_C" before the accent step.
        /// SIMILAR TO must match the whole value, so with both flags false only an exact match
        /// succeeds; field is inserted verbatim.
        /// </summary>
        public string Like(string field, string condition, bool startFree, bool endFree)
        {
            string like = string.Format("{0}{1}{2}", (startFree ? "%" : ""), FormatLikeValue(condition), (endFree ? "%" : ""));
            // The varchar(250) cast lets non-text columns be compared, and UPPER on the field side
            // pairs with the ToUpper applied to the condition so the match ignores case.
            return string.Format("UPPER(cast( {0} as varchar(250) )) SIMILAR TO '{1}'", field, like);
        }

        /// <summary>
        /// Order matters: upper-casing first so the value matches the UPPER field side, then symbol
        /// replacement, then SQLFormat.ToAccentInsensitive on the cleaned text. A null likeValue
        /// throws at ToUpper.
        /// </summary>
        private string FormatLikeValue(string likeValue)
        {
            string result = likeValue.ToUpper();

            result = ExtractSymbols(result);
            result = SQLFormat.ToAccentInsensitive(result);

            return result;
        }
        /// <summary>
        /// Closes the connection, if open.
        /// </summary>
        public virtual void Dispose()
        {
            // Locking the connection object orders this with any other code that locks the same
            // instance. Afterwards the object returned by CreateConnection and Connection is
            // disposed; connections from CreateNewConnection are not.
            lock (this.connection)
                this.connection.Dispose();
        }

        #region Outros
        /// <summary>
        /// Produces the Firebird row-skip clause, e.g. OffSet(20) gives "SKIP 20"; Firebird expects
        /// it after FIRST, directly following SELECT.
        /// </summary>
        public string OffSet(long intFirstRegister)
        {
            return string.Format("SKIP {0}", intFirstRegister);
        }
        /// <summary>
        /// Produces "FIRST n"; combined with OffSet a page reads like SELECT FIRST 10 SKIP 20
        /// followed by the column list.
        /// </summary>
        public string Limit(long intLimit)
        {
            return string.Format("FIRST {0}", intLimit);
        }
        /// <summary>
        /// ReplaceParametersSQL - Replace all "?" by specif parameter
        /// </summary>
        public string ReplaceParametersSQL(string strSql)
        {
            // Returns strSql unchanged; no placeholder rewriting is done for Firebird, unlike the
            // Npgsql factory.
            return strSql;
        }

        /// <summary>
        /// Wraps strValue as extract(part from value), e.g. Month with "DT" gives "extract(month
        /// from DT)"; strValue is inserted verbatim.
        /// </summary>
        public string DatePart(SQLFormat.EnumDatePartType enumDatePartType, string strValue)
        {
            string strSql = string.Empty;

            switch (enumDatePartType)
            {
                case SQLFormat.EnumDatePartType.Year:
                    return string.Format("extract(year  from {0})", strValue);
                case SQLFormat.EnumDatePartType.Month:
                    return string.Format("extract(month from {0})", strValue);
                case SQLFormat.EnumDatePartType.Day:
                    return string.Format("extract(day from {0})", strValue);
                case SQLFormat.EnumDatePartType.Hour:
                    return string.Format("extract(hour from {0})", strValue);
                case SQLFormat.EnumDatePartType.Minute:
                    return string.Format("extract(minute from {0})", strValue);
                case SQLFormat.EnumDatePartType.Second:
                    return string.Format("extract(second from {0})", strValue);
            }
            // An enum value outside the six handled cases returns this marker text instead of
            // throwing.
            return " ( extract error ) ";
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, double columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // double shares the float and decimal mapping: Decimal, size 8, precision 10, scale 0.
            return new FbParameter(columName + version.ToString(), FbDbType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, decimal columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            return new FbParameter(columName + version.ToString(), FbDbType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        #endregion

        /// <summary>
        /// Create a new FbTransaction
        /// </summary>
        public IDbTransaction CreateTransaction()
        {
            // Begins the transaction on the shared connection, so that connection must already be
            // open; each call starts a new transaction on the same object.
            return this.Connection.BeginTransaction();
        }

        /// <summary>
        /// FbConnection.ClearAllPools is static, so it empties the pools of every Firebird
        /// connection in the process, not only this factory's.
        /// </summary>
        public void ClearAllPools()
        {
            // Liberar todas as conexões da das Connections Pools,
            FbConnection.ClearAllPools();
        }
    }
}
