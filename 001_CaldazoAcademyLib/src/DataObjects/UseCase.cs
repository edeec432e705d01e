/*
 * Maps the USE_CASE table, where each row has an ID and a DESCRIPTION, to a DataObject.
 * Constructors load one use case by id or by exact description. Static methods build SQL for
 * grids, counts, paged lists and single rows, and pass it to SelectInternal, DataObjectRow or
 * InternalExecuteScalar. The insert, update and delete wrappers hand the work to the base class.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Tabela de casos de uso
    /// </summary>
    [DataObject]
    public class UseCase : DataObject
    {
        /// <summary>
        /// Construtor padrão da Classe
        /// </summary>
        public UseCase()
            : base("USE_CASE")
        {
        }

        /// <summary>
        /// Cria uma instancia do objeto passando parametros a classe
        /// </summary>
        /// <param name="lngID">Id do objeto</param>
        public UseCase(Int64 lngID)
            : this()
        {
            // The id is formatted into the SQL, and SelectInternal loads the matching row into
            // this instance.
            string strSQL = string.Format("SELECT * FROM USE_CASE WHERE ID={0}", lngID);
            SelectInternal(strSQL);

        }

        /// <summary>
        /// Cria uma instancia do objeto passando parametros a classe
        /// </summary>
        /// <param name="description">Nome</param>
        public UseCase(string description)
            : this()
        {
            // This query matches the description exactly, not with LIKE.
            string strSQL = "SELECT * FROM USE_CASE WHERE DESCRIPTION=?";
            // The description is stored on the object before the lookup, and it is also bound to
            // the ? placeholder in the SelectInternal call.
            Description = description;
            SelectInternal(strSQL, description);
        }

        /// <summary>
        /// Id
        /// </summary> 
        [DataObjectField(true)]
        public Int64 Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        /// <summary>
        /// DESCRIPTION
        /// </summary> 
        [DataObjectField(false)]
        public string Description
        {
            get
            {
                // A NULL description is returned as an empty string, so callers never get DBNull
                // from this property.
                if (this["DESCRIPTION"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return this["DESCRIPTION"].ToString();
            }
            set
            {
                this["DESCRIPTION"] = value;
            }
        }

        public override DataObject CreateNew()
        {
            // Gives the base class a blank instance bound to USE_CASE.
            return new UseCase();
        }

        /// <summary>
        /// Campos que são somente leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                // ID is both the only read-only field and, in the property below, the only primary
                // key field.
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Chave unica do objeto
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Busca dados da tabela para gridview
        /// </summary>
        /// <param name="strFind">Expressão para filtro</param>
        ///<returns>DataSet</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder query = new StringBuilder();

            // The grid filter applies only to DESCRIPTION, with its terms joined by AND.
            string[] strFields = new string[] { "DESCRIPTION" };

            query.Append(" SELECT * ");
            query.Append(" FROM ");
            query.Append(" USE_CASE ");
            query.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            // Rows come back in ascending order of description.
            query.Append(" ORDER BY USE_CASE.DESCRIPTION ASC");

            return DataObjectRow.DataSource(query.ToString());
        }


        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reads the current row again by the "ID" value of the old row. When no row matches,
            // Rows[0] throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM USE_CASE WHERE ID={0}", objOldDataRow["ID"]);
            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Retorna o numero de registros
        /// </summary>
        /// <returns>Inteiro com o numero de registros</returns>
        public static int GetCount()
        {
            // COUNT(ID) returns one scalar, which Convert.ToInt32 turns into the result.
            object i = new UseCase().InternalExecuteScalar("SELECT COUNT(ID) FROM USE_CASE");
            return Convert.ToInt32(i);
        }

        /// <summary>
        /// Retorna o numero de registros (com filtro)
        /// </summary>
        ///<param name="strField">Nome do campo a ser usado na pesquisa</param> 
        ///<param name="strFindExpression">Expressão a ser feita a pesquisa</param> 
        /// <returns>Inteiro com o numero de itens filtrados</returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(ID) FROM USE_CASE WHERE ");
            // Counts only the rows that meet the SuperLike condition on strField.
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            object i = new UseCase().InternalExecuteScalar(strSQL.ToString());
            return Convert.ToInt32(i);
        }

        /// <summary>
        /// Retorna uma lista do tipo UseCase
        /// </summary>
        ///<param name="offset">Deslocamento da Pesquisa</param> 
        ///<param name="limit">Limite da Pesquisa</param>
        ///<returns>Lista do tipo UseCase</returns>
        public static List<UseCase> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(SQLFormat.Limit(limit));
            // The limit fragment comes first, then the offset fragment, and both sit before the
            // column list.
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM USE_CASE");
            return new UseCase().SelectInternal(new List<UseCase>(), strSQL.ToString()) as List<UseCase>;
        }

        /// <summary>
        /// Retorna uma lista do tipo UseCase com filtros
        /// </summary>
        ///<param name="strField">Campo da tabela para filtrar</param>
        ///<param name="strFindExpression">Expressão que será filtrada</param>
        ///<param name="offset">Deslocamento da Pesquisa</param> 
        ///<param name="limit">Limite da Pesquisa</param>
        ///<returns>Lista do tipo UseCase</returns>
        public static List<UseCase> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            // Builds the same paging text as SelectLimited, followed by a WHERE clause on one
            // field.
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM USE_CASE WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new UseCase().SelectInternal(new List<UseCase>(), strSQL.ToString()) as List<UseCase>;
        }


        /// <summary>
        /// Método que seleciona todos os registros
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<UseCase> SelectAll()
        {
            // Fills a new list with one UseCase for each row in the table.
            return new UseCase().SelectInternal(new List<UseCase>(), "SELECT * FROM USE_CASE") as List<UseCase>;
        }

        /// <summary>
        /// Método que seleciona os registros pelo Id
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<UseCase> SelectAll(long lngID)
        {
            // Returns every row whose ID equals lngID. Because ID is the primary key field, that
            // is normally zero or one element.
            return new UseCase().SelectInternal(new List<UseCase>(), "SELECT * FROM USE_CASE WHERE ID=" + lngID) as List<UseCase>;
        }

        /// <summary>
        /// Insere um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static UseCase Insert(UseCase t)
        {
            // Hands the insert to the instance method and casts the result back with as.
            return t.Insert() as UseCase;
        }

        /// <summary>
        /// Atualiza um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static UseCase Update(UseCase t)
        {
            // Hands the update to the instance method, and the as cast gives null on a type
            // mismatch.
            return t.Update() as UseCase;
        }

        /// <summary>
        /// Exclui Um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(UseCase t)
        {
            // Deletes the row that the given object represents, through the base class.
            t.Delete();
        }


        public static DataObjectRow Select(long lngAccordId)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append(" SELECT ");
            strQuery.Append(" *");
            strQuery.Append(" FROM");
            strQuery.Append(" USE_CASE");
            // lngAccordId is matched against the USE_CASE ID column and formatted into the text.
            strQuery.Append(" WHERE ID = ").Append(lngAccordId);

            DataObjectRow objDataObjectRow = null;
            try
            {
                // Any exception from SelectSingle is thrown again to the caller.
                objDataObjectRow = DataObjectRow.SelectSingle(strQuery.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objDataObjectRow;
        }
    }
}
