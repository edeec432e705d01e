/*
 * Maps the REL_ACCESS_PROFILE_USE_CASE link table to a DataObject whose indexer holds the columns
 * ID, ACCESS_PROFILE_ID and USE_CASE_ID. Instance constructors and properties load and read one
 * link row. Static methods build SQL text and pass it to SelectInternal, SelectInternalList,
 * DataObjectRow or InternalExecuteScalar to get lists, grid DataSets, counts or single rows.
 * Several queries join USE_CASE to bring in its DESCRIPTION. The insert, update and delete
 * wrappers hand the work to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Tabela de relacionamento entre perfis de acesso e casos de uso
    /// </summary>
    [DataObject]
    public class RelAccessProfileUseCase : DataObject
    {
        /// <summary>
        /// Construtor padrão da Classe
        /// </summary>
        public RelAccessProfileUseCase()
            : base("REL_ACCESS_PROFILE_USE_CASE")
        {
        }

        /// <summary>
        /// Cria uma instancia do objeto passando parametros a classe
        /// </summary>
        /// <param name="lngID">Id do objeto</param>
        public RelAccessProfileUseCase(Int64 lngID)
            : this()
        {
            // The id is formatted straight into the SQL text, and SelectInternal loads the
            // matching row into this instance.
            string strSQL = string.Format("SELECT * FROM REL_ACCESS_PROFILE_USE_CASE WHERE id={0}", lngID);
            SelectInternal(strSQL);

        }

        /// <summary>
        /// Id
        /// </summary> 
        [DataObjectField(true)]
        public Int64 Id
        {
            get
            {
                // Convert.ToInt64 turns the stored column value into a long, so the getter throws
                // if the value cannot be converted to a number.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        /// <summary>
        /// ACCESS_PROFILE_ID
        /// </summary> 
        [DataObjectField(false)]
        public Int64 AccessProfileId
        {
            get
            {
                return Convert.ToInt64(this["ACCESS_PROFILE_ID"]);
            }
            set
            {
                this["ACCESS_PROFILE_ID"] = value;
            }
        }

        /// <summary>
        /// USE_CASE_ID
        /// </summary> 
        [DataObjectField(false)]
        public Int64 UseCaseId
        {
            get
            {
                return Convert.ToInt64(this["USE_CASE_ID"]);
            }
            set
            {
                this["USE_CASE_ID"] = value;
            }
        }

        /// <summary>
        /// Gives the base class a blank instance of this exact type, already bound to
        /// REL_ACCESS_PROFILE_USE_CASE.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new RelAccessProfileUseCase();
        }

        /// <summary>
        /// Campos que são somente leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                // ID is the only read-only field, and the property below also names it as the only
                // primary key field.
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
            // The text filter is applied only to ACCESS_PROFILE_ID, with its terms joined by AND
            // as SQLFormat.SuperLike builds them.
            string[] strFields = new string[] { "ACCESS_PROFILE_ID" };
            // The inner join keeps only links whose use case exists and puts that use case's
            // DESCRIPTION in front of the link columns.
            query.Append(" SELECT UC.DESCRIPTION, RAU.* FROM REL_ACCESS_PROFILE_USE_CASE RAU INNER JOIN USE_CASE UC ON (RAU.USE_CASE_ID=UC.ID) ");
            query.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(query.ToString());
        }


        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reads the current row again by the "id" value of the old row. When no row matches,
            // Rows[0] throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM REL_ACCESS_PROFILE_USE_CASE WHERE id={0}", objOldDataRow["id"]);
            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Retorna o numero de registros
        /// </summary>
        /// <returns>Inteiro com o numero de registros</returns>
        public static int GetCount()
        {
            // COUNT(ID) returns a single scalar, which Convert.ToInt32 turns into the result.
            object i = new RelAccessProfileUseCase().InternalExecuteScalar("SELECT COUNT(ID) FROM REL_ACCESS_PROFILE_USE_CASE");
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
            strSQL.Append("SELECT COUNT(ID) FROM REL_ACCESS_PROFILE_USE_CASE WHERE ");
            // Counts only the rows that meet the SuperLike condition built for the single field
            // strField.
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            object i = new RelAccessProfileUseCase().InternalExecuteScalar(strSQL.ToString());
            return Convert.ToInt32(i);
        }

        /// <summary>
        /// Retorna uma lista do tipo RelAccessProfileUseCase
        /// </summary>
        ///<param name="offset">Deslocamento da Pesquisa</param> 
        ///<param name="limit">Limite da Pesquisa</param>
        ///<returns>Lista do tipo RelAccessProfileUseCase</returns>
        public static List<RelAccessProfileUseCase> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            // The limit and offset fragments sit between SELECT and the column list, limit first.
            // The query text depends on that placement.
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM REL_ACCESS_PROFILE_USE_CASE");
            // Given a new list, SelectInternal fills it with one object per row, and the result is
            // cast back with as.
            return new RelAccessProfileUseCase().SelectInternal(new List<RelAccessProfileUseCase>(), strSQL.ToString()) as List<RelAccessProfileUseCase>;
        }

        /// <summary>
        /// Retorna uma lista do tipo RelAccessProfileUseCase com filtros
        /// </summary>
        ///<param name="strField">Campo da tabela para filtrar</param>
        ///<param name="strFindExpression">Expressão que será filtrada</param>
        ///<param name="offset">Deslocamento da Pesquisa</param> 
        ///<param name="limit">Limite da Pesquisa</param>
        ///<returns>Lista do tipo RelAccessProfileUseCase</returns>
        public static List<RelAccessProfileUseCase> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            // Builds the same text as SelectLimited, then adds a WHERE clause from SuperLike on
            // one field.
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM REL_ACCESS_PROFILE_USE_CASE WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new RelAccessProfileUseCase().SelectInternal(new List<RelAccessProfileUseCase>(), strSQL.ToString()) as List<RelAccessProfileUseCase>;
        }


        /// <summary>
        /// Método que seleciona todos os registros
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessProfileUseCase> SelectAll()
        {
            return new RelAccessProfileUseCase().SelectInternal(new List<RelAccessProfileUseCase>(), "SELECT * FROM REL_ACCESS_PROFILE_USE_CASE") as List<RelAccessProfileUseCase>;
        }

        /// <summary>
        /// Método que seleciona os registros pelo Id
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessProfileUseCase> SelectAll(long lngID)
        {
            // Returns a list holding every row whose ID equals lngID. Because ID is the primary
            // key field, it normally holds zero or one element.
            return new RelAccessProfileUseCase().SelectInternal(new List<RelAccessProfileUseCase>(), "SELECT * FROM REL_ACCESS_PROFILE_USE_CASE WHERE ID=" + lngID) as List<RelAccessProfileUseCase>;
        }

        /// <summary>
        /// Insere um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelAccessProfileUseCase Insert(RelAccessProfileUseCase t)
        {
            // Hands the insert to the instance method. The as cast yields null if that method
            // returns some other type.
            return t.Insert() as RelAccessProfileUseCase;
        }

        /// <summary>
        /// Atualiza um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelAccessProfileUseCase Update(RelAccessProfileUseCase t)
        {
            return t.Update() as RelAccessProfileUseCase;
        }

        /// <summary>
        /// Exclui Um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelAccessProfileUseCase t)
        {
            // Deletes the row that the given object represents, through the base class.
            t.Delete();
        }

        public static DataObjectRow Select(long lngId)
        {
            StringBuilder strSQL = new StringBuilder();
            // Returns the link columns together with the linked use case's description, aliased as
            // USE_CASE_DESCRIPTION. A link with no matching USE_CASE row gives no result.
            strSQL.Append(" SELECT RAU.ID, RAU.ACCESS_PROFILE_ID, RAU.USE_CASE_ID, UC.DESCRIPTION AS USE_CASE_DESCRIPTION ");
            strSQL.Append(" FROM REL_ACCESS_PROFILE_USE_CASE RAU INNER JOIN USE_CASE UC ON (RAU.USE_CASE_ID=UC.ID) ");
            strSQL.Append(" WHERE RAU.ID=").Append(lngId);

            DataObjectRow objDataObjectRow = null;
            try
            {
                // Any exception from SelectSingle is thrown again, so it reaches the caller.
                objDataObjectRow = DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objDataObjectRow;
        }


        public static RelAccessProfileUseCase SelectByAccessProfileAndUseCase(long[] lngAccessProfileId, long lngUseCaseId)
        {
            StringBuilder strSQL=new StringBuilder();
            strSQL.Append(" SELECT RAU.* ");
            strSQL.Append(" FROM REL_ACCESS_PROFILE_USE_CASE RAU ");
            // The use case id is formatted into the text, and the profile conditions follow inside
            // one pair of parentheses.
            strSQL.Append(string.Format(" WHERE  RAU.USE_CASE_ID={0}  ", lngUseCaseId));
            strSQL.Append(string.Format(" AND  ("));
            int count = 0;
            // count++ > 0 tests the value before it is increased, so only the first id has no OR.
            // For ids {3,7} and use case 5 the text reads WHERE RAU.USE_CASE_ID=5 AND (
            // RAU.ACCESS_PROFILE_ID=3 OR RAU.ACCESS_PROFILE_ID=7 ). A null array throws from
            // ToList.
            lngAccessProfileId.ToList().ForEach(accessProfileId => strSQL.Append(string.Format(" {0} RAU.ACCESS_PROFILE_ID={1}  ", count++ > 0 ? " OR " : string.Empty, accessProfileId)));
            // The lambda captured count, so it now equals the array length. An empty array leaves
            // the parentheses empty, and 1=0 is put there so the query is valid and matches no
            // row.
            if (count == 0) strSQL.Append(" 1=0 ");
            strSQL.Append(string.Format(" ) "));
            // Loads at most one result into a single RelAccessProfileUseCase instead of a list.
            return new RelAccessProfileUseCase().SelectInternal(strSQL.ToString()) as RelAccessProfileUseCase;
        }

        public static List<UseCase> SelectByAccessProfileAndUseCase(long[] lngAccessProfileId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT uc.* ");
            // The join returns use case rows rather than link rows, and there is no DISTINCT. A
            // use case linked to two of the given profiles appears twice.
            strSQL.Append(" FROM REL_ACCESS_PROFILE_USE_CASE RAU inner join use_case uc on uc.id=rau.use_case_id");
            strSQL.Append(string.Format(" WHERE  ("));
                
            int count = 0;
            // Builds the same OR chain as the overload above, and an empty array gives 1=0 again.
            lngAccessProfileId.ToList().ForEach(accessProfileId => strSQL.Append(string.Format(" {0} RAU.ACCESS_PROFILE_ID={1}  ", count++ > 0 ? " OR " : string.Empty, accessProfileId)));
            if (count == 0) strSQL.Append(" 1=0 ");
            strSQL.Append(string.Format(" ) "));
            return DataObject.SelectInternalList<UseCase>(null, strSQL.ToString());
        }

        public static List<RelAccessProfileUseCase> SelectByUseCase(long lngUseCaseId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT RAU.* ");
            strSQL.Append(" FROM REL_ACCESS_PROFILE_USE_CASE RAU ");
            strSQL.Append(string.Format(" WHERE  RAU.USE_CASE_ID=?  "));
            // The use case id is bound to the ? placeholder instead of being formatted into the
            // text.
            return DataObject.SelectInternalList<RelAccessProfileUseCase>(null, strSQL.ToString(),lngUseCaseId);
        }
        
        
        public static DataSet SelectByAccessProfile(long lngAccessProfileId, string strFind, string prefixWord)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] strFields = new string[] { "DESCRIPTION" };
            strSQL.Append(" SELECT UC.*,RAPUC.ID AS REL_ACCESS_PROFILE_USE_CASE_ID ");
            strSQL.Append(" FROM ");
            // The profile condition is in the ON clause, not in WHERE. Every use case is kept, and
            // REL_ACCESS_PROFILE_USE_CASE_ID is NULL for those not linked to lngAccessProfileId.
            strSQL.Append(" USE_CASE UC LEFT JOIN REL_ACCESS_PROFILE_USE_CASE RAPUC ON (RAPUC.USE_CASE_ID = UC.ID AND RAPUC.ACCESS_PROFILE_ID= ? ) ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            // Adds a second condition on uc.description built from prefixWord, combined with AND.
            strSQL.Append(" AND ").Append(SQLFormat.Like("uc.description",prefixWord,false,true));
            strSQL.Append(" ORDER BY UC.DESCRIPTION ASC");
            // lngAccessProfileId is bound to the ? in the join, and the rows come back sorted by
            // description.
            return DataObjectRow.DataSource(strSQL.ToString(),lngAccessProfileId);
        } 
    }
}
