using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /*
     * Método que faz acesso à tabela "Keyboard".
     **/
    [DataObjectAttribute()]
    public class Keyboard : DataObject
    {
        /// <summary>
        /// Binds this object to the KEYBOARD table; the null second argument is passed to the
        /// DataObject base as is.
        /// </summary>
        public Keyboard() : base("KEYBOARD", null){}

        /// <summary>
        /// Loads the row whose ID matches; the id is formatted straight into the SQL, which is safe
        /// only because it is a long.
        /// </summary>
        public Keyboard(long lngId) : this()
        {
            String strSQL = String.Format("SELECT * FROM KEYBOARD WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        [DataObjectField(true)]
        public long Id
        {
            // No DBNull check here, so reading Id before a row is loaded or on a null ID throws
            // from Convert.ToInt64.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// Situação
        /// </summary>
        [DataObjectField(true)]
        public Int16 Situation
        {
            // A null SITUATION reads as 0, so "unset" and an explicit 0 cannot be told apart.
            get { return this["SITUATION"] == DBNull.Value ? (Int16)0 : Convert.ToInt16(this["SITUATION"]); }
            set { this["SITUATION"] = value; }
        }

        /// <summary>
        /// Tipo do Dispositivo
        /// </summary>
        [DataObjectField(true)]
        public Int16 KeyboardType
        {
            get { return this["KEYBOARD_TYPE"] == DBNull.Value ? (Int16)0 : Convert.ToInt16(this["KEYBOARD_TYPE"]); }
            set { this["KEYBOARD_TYPE"] = value; }
        }

        /// <summary>
        /// Nome da roleta de controle
        /// </summary>
        [DataObjectField(false)]
        public String ProviderName
        {
            get { return this["PROVIDER_NAME"] != DBNull.Value ? this["PROVIDER_NAME"].ToString() : ""; }
            set { this["PROVIDER_NAME"] = value; }
        }

        /// <summary>
        /// Idetificador da roleta de controle
        /// </summary>
        [DataObjectField(false)]
        public long TurnstileId
        {
            // Unlike the string fields, a null TURNSTILE_ID is not defaulted and Convert.ToInt64
            // will throw on DBNull.
            get { return Convert.ToInt64(this["TURNSTILE_ID"]); }
            set { this["TURNSTILE_ID"] = value; }
        }

        /// <summary>
        /// Armazena os dados necessários para que o provedor pois
        /// inicializar e abrir a comunicação.
        /// </summary>
        [DataObjectField(false)]
        public String ProviderData
        {
            get { return this["PROVIDER_DATA"] != DBNull.Value ? this["PROVIDER_DATA"].ToString() : ""; }
            set { this["PROVIDER_DATA"] = value; }
        }

        /// <summary>
        /// Nome da implementação do provedor, com acesso ao dispositivo de armazenamento no servidor.
        /// </summary>
        [DataObjectField(false)]
        public String ProviderClass
        {
            // The extra null test covers a column that is absent from the loaded row, not only a
            // DBNull value; both read as an empty string.
            get { return this["PROVIDER_CLASS"] == null ? string.Empty : this["PROVIDER_CLASS"] != DBNull.Value ? this["PROVIDER_CLASS"].ToString() : ""; }
            set { this["PROVIDER_CLASS"] = value; }
        }

        /// <summary>
        /// Informa o nome do modelo do equipamento.
        /// </summary>
        [DataObjectField(false)]
        public String ModelName
        {
            get { return this["MODEL_NAME"] != DBNull.Value ? this["MODEL_NAME"].ToString() : ""; }
            set { this["MODEL_NAME"] = value; }
        }

        /// <summary>
        /// Informa a ação a ser realizada pelo provedor.
        /// </summary>
        public String Action
        {
            // Lower-case column name; it must match the name the row is loaded with, and this
            // property carries no DataObjectField attribute.
            get { return this["action"] != DBNull.Value ? this["action"].ToString() : ""; }
            set { this["action"] = value; }
        }

        /// <summary>
        /// Armazena o endereço de controle do dispositivo.
        /// </summary>
        public String Address
        {
            get { return this["address"] != DBNull.Value ? this["address"].ToString() : ""; }
            set { this["address"] = value; }
        }

        /// <summary>
        /// Status 0-Inativo, 1-Ativo
        /// </summary>
        public int Status
        {
            // A null STATUS reads as 1 (active), so rows without a status show up as enabled here
            // even though SelectAllEnable filters on STATUS = 1 in SQL and skips them.
            get { return this["STATUS"] != DBNull.Value ? Convert.ToInt32(this["STATUS"]) : 1; }
            set { this["STATUS"] = value; }
        }

        /// <summary>
        /// Cria uma nova isntancia de Keyboard
        /// </summary>
        /// <returns>Instancia de Keyboard</returns>
        public override DataObject CreateNew()
        {
            return new Keyboard();
        }

        protected override string[] ReadOnlyFields
        {
            // ID is generated by the database, so it is never written on insert or update.
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        public int ManagerMode
        {
            // Read through ToInt16 with a default of 0 even though the property is an int; values
            // outside the Int16 range cannot round-trip.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(this["MANAGER_MODE"], 0); }
            set { this["MANAGER_MODE"] = value; }
        }

        /// <summary>
        /// Realiza o insert na tabela.
        /// </summary>
        /// <param name="keyboard">Objeto a ser inserido.</param>
        /// <returns>Retorna o objeto inserido.</returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static global::Caldazo.Academy.Lib.DataObjects.Keyboard Insert(global::Caldazo.Academy.Lib.DataObjects.Keyboard keyboard)
        {
            // The base Insert returns a DataObject; the cast relies on CreateNew returning a
            // Keyboard.
            return (global::Caldazo.Academy.Lib.DataObjects.Keyboard)keyboard.Insert();
        }

        /// <summary>
        /// Realiza o update na base de dados.
        /// </summary>
        /// <param name="keyboard">objeto a ser atualizado.</param>
        /// <returns>Retorna o objeto atualizado.</returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static global::Caldazo.Academy.Lib.DataObjects.Keyboard Update(global::Caldazo.Academy.Lib.DataObjects.Keyboard keyboard)
        {
            return (global::Caldazo.Academy.Lib.DataObjects.Keyboard)keyboard.Update();
        }

        /// <summary>
        /// Executa o delete na base de dados.
        /// </summary>
        /// <param name="keyboard">objeto a ser deltado.</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(global::Caldazo.Academy.Lib.DataObjects.Keyboard keyboard)
        {
            keyboard.Delete();
        }

        /// <summary>
        /// M[etodo para retornar uma linha de uma tabela conforme o parametro informado.
        /// </summary>
        /// <param name="keyboardId"></param>
        /// <returns>retorna uma linha de um datatable, com valores ou não.</returns>
        public static DataObjectRow Select(long keyboardId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" KEYBOARD ");
            // keyboardId is a long, so appending it directly yields a plain numeric literal.
            strSQL.Append(" WHERE ID = ").Append(keyboardId);

            DataObjectRow oRetorno = DataObjectRow.SelectSingle(strSQL.ToString());
            
            return oRetorno;
        }

        /// <summary>
        /// Seleciona os registros cadastrados.
        /// </summary>
        /// <returns>Retorna uma lista de registros.</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Caldazo.Academy.Lib.DataObjects.Keyboard> SelectAll()
        {
            return new Keyboard().SelectInternal(new List<Caldazo.Academy.Lib.DataObjects.Keyboard>(), "SELECT * FROM KEYBOARD") as global::System.Collections.Generic.List<Caldazo.Academy.Lib.DataObjects.Keyboard>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Keyboard> SelectAllEnable()
        {
            // Only rows with STATUS = 1 are returned; rows with a null STATUS are excluded,
            // although the Status property would report them as 1.
            return new Keyboard().SelectInternal(new List<Caldazo.Academy.Lib.DataObjects.Keyboard>(), "SELECT * FROM KEYBOARD WHERE STATUS = 1") as global::System.Collections.Generic.List<Caldazo.Academy.Lib.DataObjects.Keyboard>;
        }

        public static Keyboard SelectFromProviderName(String strProviderName)
        {
            Keyboard oKeyboard = new Keyboard();
            // Uses a positional ? parameter instead of concatenation; if no row matches, the
            // returned Keyboard is empty rather than null.
            oKeyboard.SelectInternal("SELECT * FROM KEYBOARD WHERE Provider_name=?"
                , strProviderName);
            return oKeyboard;
        }

        #region ContSearch
        /// <summary>
        /// Retorna um dataset para ser usado no Gridview de consulta.
        /// </summary>
        /// <param name="strFind">Expressão de Pesquisa</param>
        /// <returns>Lista contendo os dados do parametro</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(String strFind, int keyboardType)
        {

            StringBuilder strSQL = new StringBuilder();
            string[] fields = new string[] { 
                "PROVIDER_NAME"
            };
            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" KEYBOARD ");
            // SuperLike builds the search condition over PROVIDER_NAME; the two logic arguments
            // choose how terms are joined and how the block joins the rest of the WHERE.
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR,SQLFormat.EnumSQLLogic.AND));
            // The single ? here is bound to keyboardType, so SuperLike must not add placeholders
            // of its own.
            strSQL.Append(" AND KEYBOARD_TYPE = ?");

            DataSet objDataSet = DataObjectRow.DataSource(strSQL.ToString(), keyboardType);
            return objDataSet;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Retorna um DataRow com os valores da tabela KEYBOARD 
        /// baseado no objOldDataRow recebido como parametro.
        /// </summary>
        /// <param name="objOldDataRow">Linha com os dados a serem consultados</param>
        /// <returns>Informações do tipo de entidade.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            #region SQL Statement
            String strSQL = String.Format("SELECT * FROM KEYBOARD WHERE ID={0}", objOldDataRow["ID"]);
            #endregion

            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            // Throws IndexOutOfRangeException when no row has that ID.
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Retorna o número do registros na tabela.
        /// </summary>
        /// <returns></returns>
        public static int GetCount()
        {
            // COUNT(ID) skips null IDs; as ID is the key, this equals the row count.
            Object result = new Keyboard().InternalExecuteScalar("SELECT COUNT(ID) FROM KEYBOARD");
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Retorna o número do registros na tabela conforme parâmetros da consulta.
        /// </summary>
        /// <returns></returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(ID) FROM KEYBOARD WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));
            Object result = new Keyboard().InternalExecuteScalar(strSQL.ToString());
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Retorna um Lista de tipos de entidades de acordo com os par17ametros da consulta.
        /// </summary>
        /// <param name="intOffset"></param>
        /// <param name="intCount"></param>
        /// <returns></returns>
        public static List<Caldazo.Academy.Lib.DataObjects.Keyboard> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            // Limit and OffSet are emitted between SELECT and the column list, e.g. "SELECT TOP n
            // ..." style; the order of these appends must match what SQLFormat produces.
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM KEYBOARD");
            // No ORDER BY, so the page contents are not guaranteed stable across calls.
            return new Keyboard().SelectInternal(new List<Caldazo.Academy.Lib.DataObjects.Keyboard>(), strSQL.ToString()) as List<global::Caldazo.Academy.Lib.DataObjects.Keyboard>; ;
        }

        /// <summary>
        /// Retorna uma lista de tipo de entidade induzindo limites no retorno.
        /// </summary>
        /// <param name="strField">Campo que será usado no filtro</param>
        /// <param name="strFindExpression">Valor a ser pesquisado.</param>
        /// <param name="intOffset">Ponto de partida da listagem.</param>
        /// <param name="intCount">Número de registros a serem listados.</param>
        /// <returns></returns>
        public static List<Caldazo.Academy.Lib.DataObjects.Keyboard> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            // Differs from SelectLimited only by the leading space and the WHERE filter from
            // SuperLike on strField.
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM KEYBOARD WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Keyboard().SelectInternal(new List<Caldazo.Academy.Lib.DataObjects.Keyboard>(), strSQL.ToString()) as List<global::Caldazo.Academy.Lib.DataObjects.Keyboard>; ;
        }
        #endregion
    }
}
