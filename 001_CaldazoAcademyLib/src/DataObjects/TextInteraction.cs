/*
 * Maps the text_interaction table, whose rows hold an id and a description, onto a DataObject and
 * offers several ways to read it. SelectToGridView and SelectAll return rows ordered by
 * description. SelectLimited and SelectWhere return one page of objects and pair with the two
 * GetCount overloads, which count the same sets for paging. Static Insert, Update and Delete
 * forward to the inherited instance methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Xml.Serialization;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject()]
    public class TextInteraction : DataObject
    {
        public TextInteraction() : base("text_interaction", null) { }

        public TextInteraction(long lngID)
            : this()
        {
            string strSql = string.Format("SELECT * FROM text_interaction WHERE id={0}", lngID);
            SelectInternal(strSql);
        }

        [DataObjectField(true)]
        public long Id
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

        [DataObjectField(false)]
        public string Description
        {
            get
            {
                return DataConvert.ToString(this["description"], "");
            }
            set
            {
                // The value is stored in the form the inherited GetStringDefaultFormat returns,
                // not as assigned.
                this["description"] = GetStringDefaultFormat(value);
            }
        }
        

        public override DataObject CreateNew()
        {
            return new TextInteraction();
        }
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] strFields = { "description" };
            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" text_interaction ");
            // SuperLike builds the condition on description from strFind with the two logic
            // operators given, and the grid then sorts by description.
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            strSQL.Append(" ORDER BY description ASC ");
            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// Reloads the current state of a row from the id of a row read earlier. If that row has
        /// been removed, Rows[0] throws on the empty table.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSql = string.Format("SELECT * FROM text_interaction WHERE id={0}", objOldDataRow["id"]);
            DataSet objDS = DataObjectRow.DataSource(strSql);
            return objDS.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // A throwaway instance exists only to reach InternalExecuteScalar. The count covers
            // every row of the table.
            object countValue = new TextInteraction().InternalExecuteScalar("SELECT COUNT(ID) FROM text_interaction");
            return Convert.ToInt32(countValue);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT COUNT(ID) FROM text_interaction WHERE ");
            // Uses the single-field SuperLike overload with OR, the same condition SelectWhere
            // applies. This count therefore gives the total that SelectWhere pages through.
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            object countValue = new TextInteraction().InternalExecuteScalar(strSQL.ToString());
            return Convert.ToInt32(countValue);
        }

        public static List<TextInteraction> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            // The limit and offset fragments are placed between SELECT and the column list, so
            // whatever SQLFormat.Limit and OffSet return must be valid there. There is no ORDER
            // BY, so pages follow the database's own row order.
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM text_interaction");
            return (new TextInteraction().SelectInternal(new List<TextInteraction>(), strSQL.ToString())) as List<TextInteraction>;
        }

        /// <summary>
        /// Filters strField with the same condition as GetCount(strField, strFindExpression), then
        /// returns at most limit objects starting at offset.
        /// </summary>
        public static List<TextInteraction> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM text_interaction WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));

            return (new TextInteraction().SelectInternal(new List<TextInteraction>(), strSQL.ToString())) as List<TextInteraction>;
        }
        /// <summary>
        /// Insere o objeto na base de dados
        /// </summary>
        /// <param name="a">Referencia do objeto</param>
        /// <returns>O objeto acabado de ser inserido</returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static TextInteraction Insert(TextInteraction a)
        {
            return (TextInteraction)a.Insert();
        }

        /// <summary>
        /// Modifica o objeto <see paramref="a" /> na base de dados
        /// </summary>
        /// <param name="a">Objeto a ser atualizado</param>
        /// <returns>Retorna o objeto <see paramref="a" /> atualizado</returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static TextInteraction Update(TextInteraction a)
        {
            return (TextInteraction)a.Update();            
        }

        /// <summary>
        /// Apaga um objeto da base de dados
        /// </summary>
        /// <param name="a">Objeto a ser apagado</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(TextInteraction a)
        {
            a.Delete();
        }

        private static readonly object SyncObject = new object();

        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        /// <summary>
        /// The id is appended into the SQL text, and the single matching row comes back as a
        /// DataObjectRow rather than a TextInteraction.
        /// </summary>
        public static DataObjectRow Select(long text_InteractionId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append(" * ");
            strSql.Append(" FROM ");
            strSql.Append(" text_interaction ");
            strSql.Append(" WHERE ID = ").Append(text_InteractionId);
            
            DataObjectRow objRow = DataObjectRow.SelectSingle(strSql.ToString());
            return objRow;            
        }

        /// <summary>
        /// Returns every row as a TextInteraction object, sorted by description as the grid is.
        /// </summary>
        public static List<TextInteraction> SelectAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TI.* FROM text_interaction TI ORDER BY TI.description ASC");

            return new TextInteraction().SelectInternal(new List<TextInteraction>(), strSql.ToString()) as List<TextInteraction>;
        }
    }
}
