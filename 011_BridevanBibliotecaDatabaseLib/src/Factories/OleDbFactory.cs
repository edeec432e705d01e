using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// Keeps one shared connection for the factory's lifetime and hands out separate ones on
    /// request; Dispose releases only the shared one.
    /// </summary>
    public class OleDbFactory : Factory, IDisposable
    {
        public string GetConnectionString()
        {
            return string.Empty;
        }
        /// <summary>
        /// Created by the field initializer, before the constructor body sets its connection
        /// string. CreateConnection and Connection always return this same instance.
        /// </summary>
        protected OleDbConnection connection = new OleDbConnection();
        /// <summary>
        /// Kept apart from the shared connection so CreateNewConnection can give each new
        /// connection the same string.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Construtor da fabrica OleDb
        /// </summary>
        /// <param name="connectionString">String para abertura de conexão</param>
        public OleDbFactory(string connectionString)
        {
            connection.ConnectionString = connectionString;
            _connectionString = connectionString;
        }

        /// <summary>
        /// Retorna a conexão padrão
        /// </summary>
        public virtual IDbConnection CreateConnection()
        {
            // Every caller gets the same instance, so no caller should dispose it. A disposed
            // instance would also reach everyone else who asks for it later.
            return connection;
        }

        /// <summary>
        /// Cria uma nova conexão
        /// </summary>
        public IDbConnection CreateNewConnection()
        {
            // The caller owns this connection and must dispose it; the factory's Dispose never
            // touches it.
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = _connectionString;
            return conn;
        }
        /// <summary>
        /// Conexão padrão
        /// </summary>
        public IDbConnection Connection
        {
            // Same instance that CreateConnection returns.
            get { return connection; }
        }
        /// <summary>
        /// Cria um DataAdapter
        /// </summary>
        public IDbDataAdapter CreateDataAdapter()
        {
            // Each call returns a new adapter with no commands or connection set; the caller wires
            // them up.
            return new OleDbDataAdapter();
        }
        /// <summary>
        /// Cria um DataAdapter
        /// </summary>
        public DbDataAdapter CreateDbDataAdapter()
        {
            return new OleDbDataAdapter();
        }
        /// <summary>
        /// Cria um Command
        /// </summary>
        public IDbCommand CreateCommand()
        {
            // The new command has no connection or text yet; the caller sets both and disposes it.
            return new OleDbCommand();
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="columnSize">Tamanho do campo</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, int columnSize, bool isNullable, string columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // Appending the row version makes the parameter name unique per version. For example,
            // column "Codigo" with DataRowVersion.Original gives "CodigoOriginal", and with
            // Current gives "CodigoCurrent", so both can sit in one command. SourceColumn and
            // SourceVersion let a data adapter take the value from that column and version of each
            // row during an update.
            return new OleDbParameter(columName + version.ToString(), OleDbType.VarWChar, columnSize, direction, isNullable, 0, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, int columnValue, ParameterDirection direction, DataRowVersion version)
        {
            // Naming and source mapping work as in the string overload; only the OLE DB type, size
            // and value differ.
            return new OleDbParameter(columName + version.ToString(), OleDbType.Integer, 4, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, bool columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.Boolean, 1, direction, isNullable, 5, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, short columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.SmallInt, 2, direction, isNullable, 5, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, long columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.BigInt, 8, direction, isNullable, 0, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.TinyInt, 1, direction, isNullable, 5, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, float columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.Single, 4, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, DateTime columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.Date, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, TimeSpan columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.DBTime, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }
        /// <summary>
        /// Cria um parametro para ser utilizado na construção de uma string para alimentar um objeto que tenha relação com o banco de dados.
        /// </summary>
        /// <param name="columName">Nome que ira retornar no recordset</param>
        /// <param name="isNullable">Valor no campo pode ser nulo</param>
        /// <param name="columnValue">Valor do campo</param>
        /// <param name="direction">Tipo de direcionamento do campo na hora de enviar para a consulta de inserção ou de update</param>
        /// <param name="version">Onde será considerado esse campo ao recuperar por exemplo após um update se alto retornará o valor que estava antes ou se retornará o novo valor</param>
        /// <returns>Retorna um parametro que será adicionado na collection Parameters do command</returns>
        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte[] columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.VarBinary, 0, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        #region IDisposable Members
        /// <summary>
        /// Libera recursos
        /// </summary>
        public virtual void Dispose()
        {
            // Locking on the connection makes disposal wait for any other code holding a lock on
            // that same object. Afterwards every reference obtained from CreateConnection or
            // Connection points to a disposed connection.
            lock (connection)
            {
                connection.Dispose();
            }
        }
        #endregion

        public string SuperLike(string strField, string strFindExpression, SQLFormat.EnumSQLLogic udtLogicBetweenExpressionParts)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Builds "field like '...'" with optional % wildcards before and after the text. Single
        /// quotes are doubled before the accent-insensitive conversion, as SQL requires inside a
        /// quoted literal; for example, D'Ávila becomes D''Ávila. The wildcards are added outside
        /// that conversion, so it never alters them. A null condition is passed to the conversion
        /// as null.
        /// </summary>
        public string Like(string field, string condition, bool startFree, bool endFree)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(field);
            builder.Append(" like ");
            builder.Append(" '");
            if (startFree) builder.Append("%");
            builder.Append(SQLFormat.ToAccentInsensitive(condition == null ? null : condition.Replace("'", "''")));
            if (endFree) builder.Append("%");
            // The trailing space lets the caller append the next clause directly.
            builder.Append("' ");
            return builder.ToString();
        }

        public string OffSet(long intFirstRegister)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string Limit(long intLimit)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returned unchanged. OLE DB text commands bind parameters by position to ? placeholders,
        /// so parameters must be added in the order they appear in the SQL.
        /// </summary>
        public string ReplaceParametersSQL(string strSql)
        {
            return strSql;
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, double columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.Double, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public IDbDataParameter CreateDataParameter(string columName, bool isNullable, decimal columnValue, ParameterDirection direction, DataRowVersion version)
        {
            return new OleDbParameter(columName + version.ToString(), OleDbType.Decimal, 8, direction, isNullable, 10, 0, columName, version, columnValue);
        }

        public DbParameter CreateDbParameter(string name, object value)
        {
            return new OleDbParameter(name, value);
        }

        /// <summary>
        /// Jet (Access) date parts: DatePart(Year, "dt") gives "DatePart('yyyy', dt)".
        /// </summary>
        public string DatePart(SQLFormat.EnumDatePartType enumDatePartType, string strValue)
        {
            switch (enumDatePartType)
            {
                case SQLFormat.EnumDatePartType.Year:
                    return string.Format("DatePart('yyyy', {0})", strValue);
                case SQLFormat.EnumDatePartType.Month:
                    return string.Format("DatePart('m', {0})", strValue);
                case SQLFormat.EnumDatePartType.Day:
                    return string.Format("DatePart('d', {0})", strValue);
                case SQLFormat.EnumDatePartType.Hour:
                    return string.Format("DatePart('h', {0})", strValue);
                case SQLFormat.EnumDatePartType.Minute:
                    return string.Format("DatePart('n', {0})", strValue);
                default:
                    return string.Format("DatePart('s', {0})", strValue);
            }
        }

        public void ClearAllPools()
        {
            
        }
    }
}
