/*
 * Maps rows of the indication table to objects and runs the lookups, counts and paged lists for
 * that table. Each instance reads and writes columns by name through the base indexer, with "ID"
 * both read-only and the primary key. The static Insert, Update and Delete methods pass the record
 * to the base-class methods of the same name. The query methods either fill a typed list through
 * SelectInternal on a throwaway instance, return a raw DataSet from DataObjectRow.DataSource, or
 * return a scalar count.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib;
using System.Linq;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject and DataObjectMethod attributes let designer tools such as ObjectDataSource
    /// list this class and pick its select, insert, update and delete methods.
    /// </summary>
    [DataObject]
    public class Indication : DataObject
    {
        /// <summary>
        /// Creates an empty record bound to the indication table. Static methods also build
        /// instances this way just to reach the protected query helpers.
        /// </summary>
        public Indication()
            : base(DTB.INDICATION, null)
        {
        }
        public Indication(long lngId)
            : this()
        {
            // Loads the row with this id into the new instance. The long id is written into the
            // SQL text as a bare number.
            string strSQL = string.Format("SELECT * FROM INDICATION WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        [DataObjectField(true)]
        public long Id
        {
            // If the column holds DBNull, Convert.ToInt64 throws InvalidCastException, while a
            // null reference converts to 0.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Description
        {
            // DBNull and null both become an empty string, so Description is never null.
            get { if ((this["DESCRIPTION"] != DBNull.Value) && (this["DESCRIPTION"] != null)) { return this["DESCRIPTION"].ToString(); } else { return string.Empty; } }
            set { this["DESCRIPTION"] = GetStringDefaultFormat(value); }
        }


        #region Propriedades static
        public override DataObject CreateNew()
        {
            return new Indication();
        }

        //fields que são readonly
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        //fields que são usados para formar o primary key
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();

            // The IND prefix matches the alias given to the table on the FROM line below, so the
            // two must change together.
            string[] fldsSearch = new string[] { "IND." + DTB.INDICATION_DESCRIPTION };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" " + DTB.INDICATION + " IND ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fldsSearch, strFind));

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {

            // Re-reads the row using only the old row's ID. If no row has that id, Rows[0] throws
            // IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM INDICATION WHERE ID={0}", objOldDataRow["ID"]);
            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // COUNT on the key column equals the total number of rows, since primary key values
            // are never null.
            object retVal = new Indication().InternalExecuteScalar(String.Format("SELECT COUNT({0}) FROM {1}", DTB.INDICATION_ID, DTB.INDICATION));
            return Convert.ToInt32(retVal);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT({0}) FROM {1} WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));
            // {0} and {1} are filled with the id column and table name only after the search
            // condition has been appended.
            object retVal = new Indication().InternalExecuteScalar(string.Format(strSQL.ToString(), DTB.INDICATION_ID, DTB.INDICATION));
            return Convert.ToInt32(retVal);
        }

        // query paginada sem filtro
        public static List<Indication> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            // The paging fragments go between SELECT and the column list. The table name is filled
            // into {0} afterwards.
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM {0}");
            List<Indication> t = new Indication().SelectInternal(new List<Indication>(), string.Format(strSQL.ToString(), DTB.INDICATION)) as List<Indication>;
            return t;
        }

        // query paginada com filtro
        public static List<Indication> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM {0} WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            List<Indication> t = new Indication().SelectInternal(new List<Indication>(), string.Format(strSQL.ToString(), DTB.INDICATION)) as List<Indication>;
            return t;
        }

        /// <summary>
        /// Insere na base de dados.
        /// </summary>
        /// <param name="a">Instancia com os dados a serem inseridos.</param>
        /// <returns>Registro inserido.</returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Indication Insert(Indication a) { return a.Insert() as Indication; }

        /// <summary>
        ///  Atualiza os dados em banco de dados.
        /// </summary>
        /// <param name="a">Instancia com os dados a serem atualizados.</param>
        /// <returns>Registro atualizado.</returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Indication Update(Indication a) { return a.Update() as Indication; }

        /// <summary>
        /// Apaga o registro em banco de dados.
        /// </summary>
        /// <param name="a">Instancia com os dados a serem deletados.</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Indication a) { a.Delete(); }

        /// <summary>
        /// classLevelId is used as the INDICATION id and appended to the SQL as a number.
        /// </summary>
        public static DataObjectRow Select(long classLevelId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" " + DTB.INDICATION + " ");
            strSQL.Append(" WHERE ID = ").Append(classLevelId);

            DataObjectRow doRow = DataObjectRow.SelectSingle(strSQL.ToString());
            return doRow;
        }


        #endregion

        /// <summary>
		/// Seleciona todos os registros.
		/// </summary>
		public static List<Indication> SelectAll()
        {
            // Returns every indication in no specified order.
            List<Indication> t = new Indication().SelectInternal(new List<Indication>(), "SELECT PC.* FROM " + DTB.INDICATION + " PC;  ") as List<Indication>;
            return t;
        }

        public static Indication GetIndicationFromDescription(string description)
        {
            Indication indication = new Indication();
            StringBuilder strSQL = new StringBuilder();

            // The description is bound to the ? and compared with LIKE unchanged, so '%' and '_'
            // inside it act as wildcards.
            strSQL.Append("SELECT * FROM " + DTB.INDICATION + " IND WHERE IND." + DTB.INDICATION_DESCRIPTION + " LIKE ?;  ");


            // The instance is returned whatever SelectInternal found, so its fields show whether a
            // row was loaded.
            indication.SelectInternal(strSQL.ToString(), description);
            return indication;
        }

        public static DataRow SelectRow(long indicationId)
        {

            // If no indication has this id, Rows[0] throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM INDICATION WHERE ID={0}", indicationId);
            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds.Tables[0].Rows[0];
        }
    }
}
