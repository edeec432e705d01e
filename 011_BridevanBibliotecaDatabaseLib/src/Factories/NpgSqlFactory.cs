/*
 * Implements the Factory contract for PostgreSQL through Npgsql. It keeps one NpgsqlConnection
 * configured from the constructor string, returns it through Connection, and copies its string
 * into the new connections made by CreateNewConnection. The typed CreateDataParameter overloads
 * map CLR types to DbType values and name each parameter by its bare column name. The SQL helpers
 * turn ? placeholders into Npgsql's colon-prefixed names, build accent- and case-insensitive ILIKE
 * filters with translate(), and emit date_part expressions.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Npgsql;
using System.Data.Common;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// Internal, so only code in this assembly can create it; like the other factories it holds one
    /// shared connection.
    /// </summary>
    internal class NpgSqlFactory : Factory, IDisposable
    {

        #region Propriedades
        /// <summary>
        /// Returns string.Empty; the configured string is held on the connection field.
        /// </summary>
        public string GetConnectionString()
        {
            return string.Empty;
        }
        /// <summary>
        /// Configured by the constructor; Connection returns this same instance and
        /// CreateNewConnection copies its connection string.
        /// </summary>
        protected NpgsqlConnection connection = new NpgsqlConnection();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// </summary>
        public NpgSqlFactory(string connectionString)
        {
            // Only sets the string; nothing is opened here.
            this.connection.ConnectionString = connectionString;
        }
        #endregion

        #region Creation methods
        public virtual IDbConnection CreateConnection()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Create a new NpgsqlConnection
        /// </summary>
        public IDbConnection CreateNewConnection()
        {
            // A new, closed connection with the same string; the caller owns, opens and disposes
            // it.
            NpgsqlConnection conn = new NpgsqlConnection();
            conn.ConnectionString = this.connection.ConnectionString;
            return conn;
        }
        /// <summary>
        /// Get the connection
        /// </summary>
        public IDbConnection Connection
        {
            // The same object on every call, so callers share its open/closed state.
            get { return this.connection; }
        }

        /// <summary>
        /// Create a new NpgsqlDataAdapter
        /// </summary>
        public IDbDataAdapter CreateDataAdapter()
        {
            // Created bare; the caller sets its commands and connection.
            return new NpgsqlDataAdapter();
        }

        public DbDataAdapter CreateDbDataAdapter()
        {
            return new NpgsqlDataAdapter();
        }

        /// <summary>
        /// Create a new NpgsqlCommand
        /// </summary>
        public IDbCommand CreateCommand()
        {
            // No connection is set; the caller attaches one.
            return new NpgsqlCommand();
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, int columnSize, bool isNullable, string columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // Unlike the Firebird and ODBC factories, the parameter name is the bare column name
            // with no DataRowVersion suffix, and sourceColumn is the fourth constructor argument
            // here. A string maps to DbType.String with the given size.
            return new NpgsqlParameter(columName, System.Data.DbType.String, columnSize, columName, direction, isNullable, 0, 0, version, columnValue);
        }
        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, int columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // int maps to Int32 with size 4 and precision 10.
            return new NpgsqlParameter(columName, System.Data.DbType.Int32, 4, columName, direction, isNullable, 10, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, short columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // short maps to Int16 with size 2 and precision 5.
            return new NpgsqlParameter(columName, System.Data.DbType.Int16, 2, columName, direction, isNullable, 5, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, long columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // long maps to Int64 with size 8; precision and scale are 0.
            return new NpgsqlParameter(columName, System.Data.DbType.Int64, 8, columName, direction, isNullable, 0, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // A byte is declared as Int16 with size 2 and precision 5, the same as short.
            return new NpgsqlParameter(columName, System.Data.DbType.Int16, 2, columName, direction, isNullable, 5, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, float columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // float maps to Single with size 4, whereas the Firebird and ODBC factories use
            // Decimal.
            return new NpgsqlParameter(columName, System.Data.DbType.Single, 4, columName, direction, isNullable, 10, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, DateTime columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // DateTime.MinValue is treated as "no date": the parameter is then created with a null
            // value instead of that date, while any other value is passed as is. Precision is 12
            // in both branches.
            if (columnValue == DateTime.MinValue)
                return new NpgsqlParameter(columName, System.Data.DbType.DateTime, 0, columName, direction, isNullable, 12, 0, version, null);
            else				
                return new NpgsqlParameter(columName, System.Data.DbType.DateTime, 0, columName, direction, isNullable, 12, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, TimeSpan columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // TimeSpan maps to DbType.Time with size 0 and precision 10.
            return new NpgsqlParameter(columName, System.Data.DbType.Time, 0, columName, direction, isNullable, 10, 0, version, columnValue);
        }

        /// <summary>
        /// Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte[] columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // byte[] maps to Binary with size 0.
            return new NpgsqlParameter(columName, System.Data.DbType.Binary, 0, columName, direction, isNullable, 10, 0, version, columnValue);
        }

        public DbParameter CreateDbParameter(string name, object value)
        {
            throw new NotImplementedException();
        }
        #endregion


        public IDbConnection GetConnection(string strKey)
        {
            return null;
        }

        /// <summary>
        /// 	ReplaceSQL - Replace all "?" by specif parameter
        /// </summary>
        public string ReplaceSQL(string strSql)
        {
            // Rewrites each ? in order as :v0, :v1, …, so "a=? and b=?" becomes "a=:v0 and b=:v1".
            // Every ? is replaced, including one inside a quoted literal. With no ? the text comes
            // back unchanged, and a null strSql throws at IndexOf.
            StringBuilder sb = new StringBuilder();
            int nIndParam = 0;

            int nIni = 0;
            // nIni marks the start of text not yet copied; each pass copies up to the ? found and
            // moves nIni one past it, so the same ? is never found twice.
            for (int nOld = 0; (nOld = strSql.IndexOf("?", nIni)) >= 0; nIni = nOld + 1)
            {
                // append the value that has not the parameter.
                sb.Append(strSql.Substring(nIni, nOld - nIni));
                // append the parameter with the prefix.
                sb.Append(":v" + nIndParam++);
            }

            // Copies the tail after the last ?, or the whole string when there was none.
            sb.Append(strSql.Substring(nIni));

            return sb.ToString();
        }

        /// <summary>
        /// 	Create a new NpgsqlParameter
        /// </summary>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, bool columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // bool maps to DbType.Boolean with size 0, unlike the Numeric and Bit mappings in the
            // other factories.
            return new NpgsqlParameter(columName, System.Data.DbType.Boolean, 0, columName, direction, isNullable, 0, 0, version, columnValue);
        }

        /// <summary>
        /// Builds translate(field::text, accented, plain) ILIKE translate(text 'pattern', accented,
        /// plain). Both sides go through the same translate map, which replaces accented vowels and
        /// Ç/ç with plain letters, and ILIKE ignores case, so "joão" and "JOAO" match. The ::text
        /// cast lets non-text columns be compared; field is inserted verbatim.
        /// </summary>
        public string Like(string field, string condition, bool startFree, bool endFree)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" translate(");
            sb.Append(field).Append("::text");
            // translate pairs the two lists by position, replacing each character of the first
            // with the one at the same index in the second, so their order and length must stay
            // aligned.
            sb.Append(", text 'ÁÉÍÓÚÀÈÌÒÙÃÕÂÊÎÔÛÄËÏÖÜÇáéíóúàèìòùãõâêîôôäëïöüç' ");
            sb.Append(", text 'AEIOUAEIOUAOAEIOUAEIOUCaeiouaeiouaoaeiooaeiouc'");
            sb.Append(")");
            sb.Append(" ILIKE ");
            sb.Append(" translate(");
            sb.Append(" text '");
            // The % wildcards are added outside ExtractSymbols and so are never altered; condition
            // "ana" with both flags gives text '%ana%'.
            if (startFree)
            {
                sb.Append("%");
            }
            sb.Append(ExtractSymbols(condition));
            if (endFree)
            {
                sb.Append("%");
            }
            sb.Append("'");
            // The same map is applied to the pattern so that it is normalised exactly like the
            // field side.
            sb.Append(", text 'ÁÉÍÓÚÀÈÌÒÙÃÕÂÊÎÔÛÄËÏÖÜÇáéíóúàèìòùãõâêîôôäëïöüç' ");
            sb.Append(", text 'AEIOUAEIOUAOAEIOUAEIOUCaeiouaeiouaoaeiooaeiouc'");
            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the condition stays inside the SQL string literal, e.g.
        /// "d'avila" becomes "d''avila", and turns each &amp; into ?. The characters % and _ are
        /// left as they are, so they still act as ILIKE wildcards.
        /// </summary>
        private string ExtractSymbols(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                if (c == '\'')
                {
                    sb.Append("''");
                }
                else if (c == '&')
                {
                    sb.Append("?");
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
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
        public string ReplaceParametersSQL(string strSql)
        {
            // Same scan as ReplaceSQL, but the placeholders are :0, :1, … without the v, so "x=?
            // or y=?" becomes "x=:0 or y=:1".
            StringBuilder sb = new StringBuilder();
            int nIndParam = 0;

            int nIni = 0;
            for (int nOld = 0; (nOld = strSql.IndexOf("?", nIni)) >= 0; nIni = nOld + 1)
            {
                // append the value that has not the parameter.
                sb.Append(strSql.Substring(nIni, nOld - nIni));
                // append the parameter with the prefix.
                sb.Append(":" + nIndParam++);
            }

            // Copies whatever follows the last ?, or the whole string when none was found.
            sb.Append(strSql.Substring(nIni));

            return sb.ToString();
        }

        /// <summary>
        /// Uses PostgreSQL date_part with the part name quoted, e.g. Day with "DT" gives
        /// "date_part('day',DT)"; strValue is inserted verbatim.
        /// </summary>
        public string DatePart(SQLFormat.EnumDatePartType enumDatePartType, string strValue)
        {
            string strSql = string.Empty;

            switch (enumDatePartType)
            {
                case SQLFormat.EnumDatePartType.Year:
                    return string.Format("date_part('year',{0})", strValue);
                case SQLFormat.EnumDatePartType.Month:
                    return string.Format("date_part('month',{0})", strValue);
                case SQLFormat.EnumDatePartType.Day:
                    return string.Format("date_part('day',{0})", strValue);
                case SQLFormat.EnumDatePartType.Hour:
                    return string.Format("date_part('hour',{0})", strValue);
                case SQLFormat.EnumDatePartType.Minute:
                    return string.Format("date_part('minute',{0})", strValue);
                case SQLFormat.EnumDatePartType.Second:
                    return string.Format("date_part('second',{0})", strValue);
            }
            // Unhandled enum values return this marker text instead of throwing.
            return " ( date_part error ) ";
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, double columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // double maps to DbType.Double with size 8 and precision 10.
            return new NpgsqlParameter(columName, System.Data.DbType.Double, 8, columName, direction, isNullable, 10, 0, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, decimal columnValue, System.Data.ParameterDirection direction, System.Data.DataRowVersion version)
        {
            // decimal maps to DbType.Decimal with size 8, precision 10 and scale 0.
            return new NpgsqlParameter(columName, System.Data.DbType.Decimal, 8, columName, direction, isNullable, 10, 0, version, columnValue);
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
