/*
 * Maps the GROUP_MUSCLE table, an id and a name, to a GroupMuscle object and holds the queries
 * that read and write muscle groups. Name reads DBNull as an empty string, while Id has no DBNull
 * default. Static methods return a DataSet for the grid, single rows, counts, or typed lists
 * filled through the base SelectInternal, with SQLFormat supplying the paging clauses and search
 * conditions. GetCount(strField, strFindExpression) and SelectWhere use the same condition, so a
 * count and the pages built from it agree.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Grupos de Musculo
    /// </summary>
    [System.ComponentModel.DataObject]
    public class GroupMuscle : DataObject
    {
        /// <summary>
        /// construtor
        /// </summary>
        public GroupMuscle() : base("GROUP_MUSCLE", null) { }
        /// <summary>
        /// construtor
        /// </summary>
        /// <param name="lngID"></param>
        public GroupMuscle(long lngID) : this()
        {
            // Loads the row whose id equals lngID into this instance, with the id formatted into
            // the query text.
            StringBuilder strQuery = new StringBuilder();
            strQuery.AppendFormat("SELECT * FROM group_muscle WHERE id={0}", lngID);
            this.SelectInternal(strQuery.ToString());
        }

        /// <summary>
        /// Propriedade Id do grupo de musculo
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public long Id
        {
            // Convert.ToInt64 throws on DBNull, so a loaded row must carry an ID.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// Nome do grupo de musculo
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public string Name
        {
            get { return (this["NAME"] == DBNull.Value ? "" : (string)this["NAME"]); }
            set { this["NAME"] = value; }
        }


        /// <summary>
        /// Cria uma nova instancia de GroupMuscle
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            // Returns a fresh, unloaded GroupMuscle bound to GROUP_MUSCLE, as the parameterless
            // constructor leaves it.
            return new GroupMuscle();
        }
        /// <summary>
        /// Recupera o nome do campo chave que é somente leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }
        /// <summary>
        /// Recupera o nome do campo chave
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// Retornar todas os grupos
        /// </summary>
        /// <param name="strFind"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strQuery = new StringBuilder();
            string[] fields = { "NAME" };

            strQuery.Append(" SELECT * ");
            strQuery.Append(" FROM ");
            strQuery.Append(" GROUP_MUSCLE ");
            // SQLFormat.SuperLike builds the name search condition from strFind; the result has no
            // ORDER BY.
            strQuery.Append(" WHERE " + SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(strQuery.ToString());
        }

        /// <summary>
        /// Selecionar um row de um grupo
        /// </summary>
        /// <param name="objOldDataRow"></param>
        /// <returns></returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            
            // Rereads the group by the old row's id, passed as a ? parameter; with no match,
            // indexing Rows[0] throws.
            string strQuery = "SELECT * FROM group_muscle WHERE id=?";
            DataSet objDataSet = DataObjectRow.DataSource(strQuery, objOldDataRow["id"]);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Recuperar o total de de registros
        /// </summary>
        /// <returns></returns>
        public static int GetCount()
        {
            GroupMuscle Group = new GroupMuscle();
            // Counts every group with no filter; COUNT always returns a value, so the conversion
            // gets a number.
            System.Object objCount = Group.InternalExecuteScalar("SELECT COUNT(ID) FROM GROUP_MUSCLE");
            return Convert.ToInt32(objCount);
        }
        /// <summary>
        /// Recuperar a quantidade total de registros
        /// </summary>
        /// <param name="strField">Campo</param>
        /// <param name="strFindExpression">Valor</param>
        /// <returns></returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strQuery = new StringBuilder();

            strQuery.Append("SELECT COUNT(ID) FROM GROUP_MUSCLE WHERE ");
            // Matches strFindExpression on the single column strField with AND logic, the same
            // condition SelectWhere pages through for the same arguments.
            strQuery.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            GroupMuscle Group = new GroupMuscle();
            System.Object objCount = Group.InternalExecuteScalar(strQuery.ToString());
            return Convert.ToInt32(objCount);
        }

        /// <summary>
        /// Selecionar limitado a quantidade
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static List<GroupMuscle> SelectLimited(int offset, int limit)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT ");
            // The Limit and OffSet output goes right after SELECT, before the column list; with no
            // ORDER BY, which rows fall on a page is left to the database.
            strQuery.Append(SQLFormat.Limit(limit));
            strQuery.Append(SQLFormat.OffSet(offset));
            strQuery.Append("* FROM GROUP_MUSCLE");

            // SelectInternal fills the list passed in, and the as cast returns it typed as
            // List<GroupMuscle>.
            return new GroupMuscle().SelectInternal(new List<GroupMuscle>(), strQuery.ToString()) as List<GroupMuscle>;
        }

        /// <summary>
        /// Selecionar alguma coisa baseada em limite
        /// </summary>
        /// <param name="strField"></param>
        /// <param name="strFindExpression"></param>
        /// <param name="offset"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static List<GroupMuscle> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strQuery = new StringBuilder();

            strQuery.Append("SELECT ");
            strQuery.Append(" " + (SQLFormat.Limit(limit)));
            strQuery.Append(SQLFormat.OffSet(offset));
            strQuery.Append("* FROM GROUP_MUSCLE WHERE ");
            // The search condition follows the paging clauses, so limit and offset apply to the
            // filtered rows only.
            strQuery.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return new GroupMuscle().SelectInternal(new List<GroupMuscle>(), strQuery.ToString()) as List<GroupMuscle>;
        }
        /// <summary>
        /// Insere um novo grupo
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, false)]
        public static GroupMuscle Insert(GroupMuscle g)
        {
            return (GroupMuscle)g.Insert();
        }


        /// <summary>
        /// Atualiza um grupo
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, false)]
        public static GroupMuscle Update(GroupMuscle g)
        {
            return (GroupMuscle)g.Update();
        }

        /// <summary>
        /// Deletar um grupo
        /// </summary>
        /// <param name="g"></param>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, false)]
        public static void Delete(GroupMuscle g)
        {
            g.Delete();
        }

        /// <summary>
        /// Selecionar um grupo
        /// </summary>
        /// <param name="lngGroupsId"></param>
        /// <returns></returns>
        public static DataObjectRow Select(long lngGroupsId)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append(" SELECT ");
            strQuery.Append(" * ");
            strQuery.Append(" FROM ");
            strQuery.Append(" group_muscle ");
            // The id is appended to the query text, and SelectSingle returns the matching row as a
            // DataObjectRow.
            strQuery.Append(" WHERE id = ").Append(lngGroupsId);
            DataObjectRow objDataObjectRow = null;
            try
            {
                objDataObjectRow = DataObjectRow.SelectSingle(strQuery.ToString());
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return objDataObjectRow;
        }

        /// <summary>
        /// Selecionar uma lista de um grupo baseado no nome fornecido
        /// </summary>
        /// <param name="strName">nome do grupo</param>
        /// <returns></returns>
        public static List<GroupMuscle> SelectByName(string strName)
        {
            // SQLFormat.Like builds the test on g.name from strName, unlike the SuperLike search
            // of the grid, and the matches come back as a typed list.
            string strQuery = @"SELECT * 
                          FROM group_muscle g 
                          WHERE " + SQLFormat.Like("g.name", strName, false, false);
            return SelectInternalList<GroupMuscle>(null, strQuery);
        }
    }
}
