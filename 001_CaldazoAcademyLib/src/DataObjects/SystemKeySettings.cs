/*
 * Maps rows of SYSTEM_KEY_SETTINGS, name and value pairs keyed by ID, onto a DataObject subclass.
 * KeyName and KeyValue read and write columns through the inherited indexer and turn DBNull into
 * empty strings. Static methods build SQL for grid search on KEY_NAME, counts, paged and filtered
 * lists and id lookups, and pass it to SelectInternal, SelectInternalList or DataObjectRow.
 * GetValueByKey returns every row whose KEY_NAME equals the given name, so duplicate names come
 * back as several entries. Insert, Update and Delete wrap the inherited instance methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// With DataObjectMethod on the static methods, this attribute lets design-time data tools bind
    /// the class's select and write methods.
    /// </summary>
    [DataObject()]
    public class SystemKeySettings : DataObject
    {
        #region Construtores
        /// <summary>
        /// Construtores - Insert
        /// </summary>
        public SystemKeySettings() : base("SYSTEM_KEY_SETTINGS") { }

        /// <summary>
        /// Construtores - Update
        /// </summary>
        public SystemKeySettings(long lngID)
            : this()
        {
            // This chains to the parameterless constructor for the table name before the id query
            // runs. lngID goes into the text as a number.
            string strSqlCmd;
            strSqlCmd = string.Format("SELECT * FROM SYSTEM_KEY_SETTINGS WHERE id={0}", lngID);
            SelectInternal(strSqlCmd);
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// ID
        /// </summary>
        /// 
        [DataObjectField(true)]
        public long Id
        {
            // There is no DBNull check, unlike KeyName and KeyValue, and Convert.ToInt64 throws on
            // DBNull.Value, so Id is readable only once the row carries a value.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// KeyName
        /// </summary>
        [DataObjectField(false)]
        public string KeyName
        {
            // A database null and an empty key name both read as an empty string.
            get { return (this["KEY_NAME"] != DBNull.Value) ? this["KEY_NAME"].ToString() : string.Empty; }
            set { this["KEY_NAME"] = value; }
        }

        /// <summary>
        /// KeyValue
        /// </summary>
        [DataObjectField(false)]
        public string KeyValue
        {
            get { return (this["KEY_VALUE"] != DBNull.Value) ? this["KEY_VALUE"].ToString() : string.Empty; }
            set { this["KEY_VALUE"] = value; }
        }
         
        #endregion

        #region Métodos/Funções
        /// <summary>
        /// Each call yields a new, empty SystemKeySettings with no row values copied.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new SystemKeySettings();
        }
        /// <summary>
        /// Campos somente para leitura no banco
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // ID is both the only read-only column and the only primary key column.
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// Chave primária
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }
        #endregion


        #region Select's de Leitura
        /// <summary>
        /// Leitura para Grid's
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            // The search runs only over KEY_NAME; stored values are not searched.
            string[] fields = {"KEY_NAME"};

            objSqlCmd.Append(" SELECT * ");
            objSqlCmd.Append(" FROM ");
            objSqlCmd.Append(" SYSTEM_KEY_SETTINGS ");
            objSqlCmd.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(objSqlCmd.ToString());
        }

        /// <summary>
        ///  Seleciona uma linha.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSqlCmd;
            DataSet objDataSet;
            // This rereads the row by the id in the old DataRow. If the row was deleted, Rows[0]
            // throws.
            strSqlCmd = string.Format("SELECT * FROM SYSTEM_KEY_SETTINGS WHERE id={0}", objOldDataRow["id"]);
            objDataSet = DataObjectRow.DataSource(strSqlCmd);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Busca e retorna o total de linhas da tabela.
        /// </summary>
        public static int GetCount()
        {
            // The instance exists only to call the instance method InternalExecuteScalar.
            SystemKeySettings obj = new SystemKeySettings();
            object obrResult;

            string strSqlCmd;
            strSqlCmd = "SELECT COUNT(ID) FROM SYSTEM_KEY_SETTINGS";
            obrResult = obj.InternalExecuteScalar(strSqlCmd);
            return Convert.ToInt32(obrResult);
        }

        /// <summary>
        ///  Busca e retorna o total de linhas em uma tabela que se 
        ///  encaixem nas expressões.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            SystemKeySettings obj = new SystemKeySettings();
            object obrResult;
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append("SELECT COUNT(ID) FROM SYSTEM_KEY_SETTINGS WHERE ");
            objSqlCmd.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            obrResult = obj.InternalExecuteScalar(objSqlCmd.ToString());
            return Convert.ToInt32(obrResult);
        }

        /// <summary>
        /// Busca colunas e retorna os selecionados com limite e offset.
        /// </summary>
        public static List<SystemKeySettings> SelectLimited(int offset, int limit)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append("SELECT ");
            // The paging clauses go between SELECT and *, the same placement SendMail uses.
            objSqlCmd.Append(SQLFormat.Limit((long)limit));
            objSqlCmd.Append(SQLFormat.OffSet((long)offset));
            // There is no ORDER BY, so which rows fall into a page depends on the database's
            // default order.
            objSqlCmd.Append("* FROM SYSTEM_KEY_SETTINGS");
            return (new SystemKeySettings()).SelectInternal(new List<SystemKeySettings>(), objSqlCmd.ToString()) as List<SystemKeySettings>;
        }

        /// <summary>
        /// Busca colunas e retorna os selecionados.
        /// </summary>
        public static List<SystemKeySettings> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append("SELECT ");
            objSqlCmd.Append(" ").Append(SQLFormat.Limit((long)limit));
            objSqlCmd.Append(SQLFormat.OffSet((long)offset));
            objSqlCmd.Append("* FROM SYSTEM_KEY_SETTINGS WHERE ");
            objSqlCmd.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return (new SystemKeySettings()).SelectInternal(new List<SystemKeySettings>(), objSqlCmd.ToString()) as List<SystemKeySettings>;
        }

        /// <summary>
        /// Busca linhas e retorna os selecionados.
        ///  Lista todos do tipo SystemKeySettings
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SystemKeySettings> SelectAll()
        {
          
            // SelectInternalList is called with null and no further arguments because this query
            // has no ? marker, unlike GetValueByKey, which passes keyName.
            List<SystemKeySettings> tmp = SelectInternalList<SystemKeySettings>(null, "select * from SYSTEM_KEY_SETTINGS");
            return tmp;
        }

        /// <summary>
        ///  Seleciona o SystemKeySettings por ID.
        ///  Lista todos do tipo SystemKeySettings conforme o Id
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SystemKeySettings> SelectAll(long lngID)
        {
            return (new SystemKeySettings()).SelectInternal(new List<SystemKeySettings>(), "select * from SYSTEM_KEY_SETTINGS where id=" + lngID) as List<SystemKeySettings>;
        }
        #endregion


        #region Insert's, Update's e Delete's
        /// <summary>
        /// Método Estático para Inserção
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static SystemKeySettings Insert(SystemKeySettings t)
        {
            // These static wrappers forward to the inherited instance methods. The as casts return
            // null if the result is not a SystemKeySettings.
            return t.Insert() as SystemKeySettings;
        }

        /// <summary>
        /// Método Estático para Atualização
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static SystemKeySettings Update(SystemKeySettings t)
        {
            return t.Update() as SystemKeySettings;
        }

        /// <summary>
        /// Método Estático para Deleção
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(SystemKeySettings t)
        {
            t.Delete();
        }
        #endregion

        /// <summary>
        /// Select para retorna uma instância do objeto não atualizável.
        /// </summary>       
        public static DataObjectRow Select(long lngUserPassportId)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append(" SELECT ");
            objSqlCmd.Append(" *");
            objSqlCmd.Append(" FROM");
            objSqlCmd.Append(" SYSTEM_KEY_SETTINGS");
            // lngUserPassportId is matched against SYSTEM_KEY_SETTINGS.id.
            objSqlCmd.Append(" WHERE id = ").Append(lngUserPassportId);

            DataObjectRow objUpdatable;
            // Any exception from SelectSingle is passed on to the caller, so this method has no
            // error result of its own.
            try
            {
                objUpdatable = DataObjectRow.SelectSingle(objSqlCmd.ToString());

            }
            catch (Exception erro)
            {
                throw erro;
            }
            return objUpdatable;
        }


        public static List<SystemKeySettings> GetValueByKey(string keyName)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append(" SELECT ");
            objSqlCmd.Append(" * ");
            objSqlCmd.Append(" FROM ");
            objSqlCmd.Append(" SYSTEM_KEY_SETTINGS");
            // keyName is bound to the ? marker instead of being written into the SQL text.
            objSqlCmd.Append(" WHERE KEY_NAME = ").Append("?");

            // This returns a list because KEY_NAME is matched by equality with nothing here
            // limiting it to one row.
            return SelectInternalList<SystemKeySettings>(null, objSqlCmd.ToString(), keyName);
        }
    }
}
