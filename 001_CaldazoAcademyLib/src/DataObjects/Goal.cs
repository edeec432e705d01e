/*
 * Wraps rows of the Goal table, which carry an Id and a Name, using the same DataObject pattern as
 * the other entities: columns are reached through the base indexer, and "id" is both read-only and
 * the key. Search helpers take their whole WHERE clause from SQLFormat.SuperLike. Paging helpers
 * insert SQLFormat.Limit and OffSet fragments between SELECT and the column list. Counts run
 * through InternalExecuteScalar on a new, otherwise unused Goal.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Goal : DataObject
    {
        /// <summary>
        /// The table name "Goal" passed here is what the id constructor and CreateNew rely on.
        /// </summary>
        public Goal() : base("Goal") { }

        /// <summary>
        /// Construtor responsável em preencher a partir de parametros.
        /// </summary>
        /// <param name="lngID"></param>
        public Goal(long lngID)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM Goal WHERE id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        #region Propriedades
        [DataObjectField(true)]
        /// <summary>
        /// Código único
        /// </summary>
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Name
        {
            get
            {
                // A DBNull NAME is turned into "", so bound controls get an empty string. Any
                // non-string value that is not DBNull would fail the cast below.
                if (this["NAME"]==DBNull.Value)
                    return "";
                return (string)this["NAME"];
            }
            set { this["NAME"] = value; }
        }         
        #endregion

        #region Implementação da classe abstrata
        /// <summary>
        /// Implementação do método para cria um novo objeto dessa mesma classe.
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            return new Goal();
        }

        /// <summary>
        /// Campos que não são passiveis de alteração, apenas de visualização em grids e afins.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        /// <summary>
        /// Campos que definem a chave primária dessa tabela.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }
        #endregion

        #region Static
        [DataObjectMethod(DataObjectMethodType.Select)]
        /// <summary>
        /// Método estático que realiza a consulta dos objetivos filtrando pelo nome.
        /// </summary>
        /// <param name="strFind"></param>
        /// <returns></returns>
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder objSql = new StringBuilder();
            // The search text is matched only against NAME. SuperLike receives both logic
            // arguments and builds the entire WHERE condition.
            string[] strArrFields = { "NAME" };

            // Montando o SQL para pesquisa
            objSql.Append(" SELECT * ");
            objSql.Append(" FROM ");
            objSql.Append(" Goal ");
            objSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strArrFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            
            return DataObjectRow.DataSource(objSql.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the row by the id of the given row. An id that no longer exists leaves Rows
            // empty, and Rows[0] then throws.
            string sql = string.Format("SELECT * FROM Goal WHERE id={0}", objOldDataRow["id"]);

            var ds = DataObjectRow.DataSource(sql);

            return ds.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // Counts every Goal row. Convert.ToInt32 turns the scalar into the int that callers
            // receive.
            object objValue = new Goal().InternalExecuteScalar("SELECT COUNT(ID) FROM Goal");
            return Convert.ToInt32(objValue);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder objSql = new StringBuilder();
            objSql.Append("SELECT COUNT(ID) FROM Goal WHERE ");
            // Builds the same SuperLike condition as SelectWhere, so for the same field and
            // expression the count matches the total that paging walks through.
            objSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            object objValue = new Goal().InternalExecuteScalar(objSql.ToString());
            return Convert.ToInt32(objValue);
        }

        public static List<Goal> SelectLimited(int offset, int limit)
        {
            StringBuilder objSql = new StringBuilder();

            objSql.Append("SELECT ");
            // The Limit and OffSet fragments go right after SELECT and before "*", so SQLFormat's
            // output has to read as a prefix in that position.
            objSql.Append(SQLFormat.Limit(limit));
            objSql.Append(SQLFormat.OffSet(offset));
            objSql.Append("* FROM Goal");

            return new Goal().SelectInternal(new List<Goal>(), objSql.ToString()) as List<Goal>;
        }

        public static List<Goal> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder objSql = new StringBuilder();

            objSql.Append("SELECT ");
            objSql.Append(" ").Append(SQLFormat.Limit(limit));
            objSql.Append(SQLFormat.OffSet(offset));
            objSql.Append("* FROM Goal WHERE ");
            // The filter comes after the paging fragments, so Limit and OffSet apply to the
            // filtered rows.
            objSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            return new Goal().SelectInternal(new List<Goal>(), objSql.ToString()) as List<Goal>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Goal Insert(Goal a)
        {
            // Returns the object that the base Insert hands back, cast to Goal.
            return (Goal)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Goal Update(Goal a)
        {
            return (Goal)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Goal a)
        {
            a.Delete();
        }

        /// <summary>
        /// Seleciona do banco um objeto
        /// </summary>
        /// <param name="lngGoalId">codigo do objetivo</param>
        /// <returns>objeto</returns>
        public static DataObjectRow Select(long lngGoalId)
        {
            StringBuilder objSql = new StringBuilder();
            
            // Montando o SQL para pesquisa
            objSql.Append(" SELECT ");
            objSql.Append(" * ");
            objSql.Append(" FROM ");
            objSql.Append(" Goal ");
            // The goal id is appended as text, and SelectSingle runs the query with no extra
            // parameters.
            objSql.Append(" WHERE id = ").Append(lngGoalId);

            DataObjectRow objDataObjectRow = null;

            try
            {
                objDataObjectRow = DataObjectRow.SelectSingle(objSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objDataObjectRow;
        }
        #endregion
    }
}
