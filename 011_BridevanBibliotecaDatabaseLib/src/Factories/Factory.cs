using System;
using System.Data;
using System.Data.Common;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// The provider objects and dialect fragments of one database back end. FactoryManager picks the
    /// implementation from the connection string; callers reach it through DefaultFactory.
    /// </summary>
    public interface Factory
    {
        IDbConnection Connection { get; }
        IDbConnection CreateConnection();
        IDbConnection CreateNewConnection();
        IDbDataAdapter CreateDataAdapter();
        DbDataAdapter CreateDbDataAdapter();
        IDbCommand CreateCommand();
        DbParameter CreateDbParameter(string name, object value);

        /// <summary>
        /// Only the string overload takes a column size.
        /// </summary>
        IDbDataParameter CreateDataParameter(string columName, int columnSize, bool isNullable, string columnValue, ParameterDirection direction, DataRowVersion version);
        /// <summary>
        /// The overload is picked at compile time from the static type of columnValue. An int
        /// argument picks the int version even for a long column.
        /// </summary>
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, int columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, long columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, short columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, bool columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, float columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, double columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, decimal columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, DateTime columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, TimeSpan columnValue, ParameterDirection direction, DataRowVersion version);
        IDbDataParameter CreateDataParameter(string columName, bool isNullable, byte[] columnValue, ParameterDirection direction, DataRowVersion version);

        /// <summary>
        /// These members return SQL text in the back end's dialect for callers to splice into their
        /// statements. Provider-specific syntax therefore stays behind this interface.
        /// </summary>
        string ReplaceParametersSQL(string strSql);
        string Like(string field, string condition, bool startFree, bool endFree);
        string OffSet(long intFirstRegister);
        string Limit(long intLimit);
        string DatePart(SQLFormat.EnumDatePartType enumDatePartType, string strValue);

        /// <summary>
        /// This affects pooled connections, not only the one exposed by Connection.
        /// </summary>
        void ClearAllPools();
    }
}
