/*
 * Maps rows of the district table to objects and runs the table's lookups, counts, paged lists and
 * clean-up queries. Each instance reads and writes columns by name through the base indexer, with
 * "ID" declared both read-only and the primary key. The static Insert, Update and Delete methods
 * hand the record to the base-class methods of the same name. The query methods either fill a
 * typed list through SelectInternal on a throwaway instance, return a raw DataSet from
 * DataObjectRow.DataSource, or run a scalar count. Union and DeleteNotUsed both work on
 * PERSON.DISTRICT_ID, so Union must run before DeleteNotUsed for a merged district to be removed.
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
    /// The DataObject attribute, together with the DataObjectMethod attributes on the static
    /// methods, lets designer tools such as ObjectDataSource find this class and its Select,
    /// Insert, Update and Delete methods.
    /// </summary>
    [DataObject]
    public class District : DataObject
    {
        /// <summary>
        /// Binds a new, empty record to the district table. Static methods also build instances
        /// this way just to reach the protected query helpers.
        /// </summary>
        public District()
            : base(DTB.DISTRICT, null)
        {
        }
        public District(long lngId)
            : this()
        {
            // The id is a long, so it is written into the SQL text as a bare number.
            string strSQL = string.Format("SELECT * FROM DISTRICT WHERE ID={0}", lngId);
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
            // Both DBNull and a null reference come back as an empty string, so callers never
            // receive null.
            get { if ((this["DESCRIPTION"] != DBNull.Value) && (this["DESCRIPTION"] != null)) {return this["DESCRIPTION"].ToString();} else {return string.Empty;} }
            set { this["DESCRIPTION"] = GetStringDefaultFormat(value); }
        }


        #region Propriedades static
        public override DataObject CreateNew()
        {
            // Lets base-class code get a new instance of this concrete type without knowing the
            // type.
            return new District();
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

            // The search column carries the DIS prefix because the FROM clause below gives the
            // table that alias. The two must change together.
            string[] fldsSearch = new string[] { "DIS." + DTB.DISTRICT_DESCRIPTION };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" " + DTB.DISTRICT + " DIS ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fldsSearch, strFind));

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {

            // Only the ID column of the old row is used, so the row returned is a fresh copy read
            // from the database. If no district has that id, Rows[0] throws
            // IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM DISTRICT WHERE ID={0}", objOldDataRow["ID"]);
            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // COUNT on the key column counts its non-null values, which for the primary key equals
            // the number of rows.
            object retVal = new District().InternalExecuteScalar(String.Format("SELECT COUNT({0}) FROM {1}", DTB.DISTRICT_ID, DTB.DISTRICT));
            return Convert.ToInt32(retVal);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT({0}) FROM {1} WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));
            // The placeholders are filled only after the condition has been appended. {0} becomes
            // the id column and {1} the table name.
            object retVal = new District().InternalExecuteScalar(string.Format(strSQL.ToString(), DTB.DISTRICT_ID, DTB.DISTRICT));
            return Convert.ToInt32(retVal);
        }

        // query paginada sem filtro
        public static List<District> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            // The limit and offset fragments sit between SELECT and the column list, before "*".
            // The FROM table is filled into {0} afterwards by string.Format.
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM {0}");
            List<District> t = new District().SelectInternal(new List<District>(), string.Format(strSQL.ToString(), DTB.DISTRICT)) as List<District>;
            return t;
        }

        // query paginada com filtro
        public static List<District> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM {0} WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            List<District> t = new District().SelectInternal(new List<District>(), string.Format(strSQL.ToString(), DTB.DISTRICT)) as List<District>;
            return t;
        }

        /// <summary>
        /// Insere na base de dados.
        /// </summary>
        /// <param name="a">Instancia com os dados a serem inseridos.</param>
        /// <returns>Registro inserido.</returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static District Insert(District a) { return a.Insert() as District; }

        /// <summary>
        ///  Atualiza os dados em banco de dados.
        /// </summary>
        /// <param name="a">Instancia com os dados a serem atualizados.</param>
        /// <returns>Registro atualizado.</returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static District Update(District a) { return a.Update() as District; }

        /// <summary>
        /// Apaga o registro em banco de dados.
        /// </summary>
        /// <param name="a">Instancia com os dados a serem deletados.</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(District a) { a.Delete(); }

        public static DataObjectRow Select(long districtId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" "+DTB.DISTRICT+" ");
            strSQL.Append(" WHERE ID = ").Append(districtId);

            DataObjectRow doRow = DataObjectRow.SelectSingle(strSQL.ToString());
            return doRow;
        }


        #endregion

        /// <summary>
		/// Seleciona todos os registros.
		/// </summary>
		public static List<District> SelectAll()
        {
            List<District> t = new District().SelectInternal(new List<District>(), "SELECT PC.* FROM " + DTB.DISTRICT + " PC;  ") as List<District>;
            return t;
        }

        public static District GetDistrictFromDescription(string description)
        {
            District district = new District();
            StringBuilder strSQL = new StringBuilder();

            // The description is bound to the ? parameter and compared with LIKE without any
            // change. A '%' or '_' inside it therefore acts as a wildcard, and text without
            // wildcards must match exactly.
            strSQL.Append("SELECT * FROM " + DTB.DISTRICT + " DIS WHERE DIS." + DTB.DISTRICT_DESCRIPTION + " LIKE ?;  ");


            // The instance is returned as it stands after SelectInternal, whether or not that call
            // found a row.
            district.SelectInternal(strSQL.ToString(), description);
            return district;
        }

        public static DataRow SelectRow(long districtId)
        {

            string strSQL = string.Format("SELECT * FROM DISTRICT WHERE ID={0}", districtId);
            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds.Tables[0].Rows[0];
        }

        internal static DataSet SelectDuplicates()
        {
            // Groups districts by description and keeps only groups with more than one id. For
            // example, two rows described "North" give one result row with the count 2 and
            // "North". The count column has no alias, so its name is whatever the database
            // assigns.
            DataSet retVal = DataObjectRow.DataSource(@"SELECT  COUNT(A." + DTB.DISTRICT_ID + @"), A." + DTB.DISTRICT_DESCRIPTION + @" 
                               FROM " + DTB.DISTRICT + @" A 
                               GROUP BY A." + DTB.DISTRICT_DESCRIPTION + @" 
                               HAVING COUNT(A." + DTB.DISTRICT_ID + ")>1");
            return retVal;
        }

        internal static List<District> SelectByDescription(string strDescription)
        {
            string strSQL = @"SELECT * 
                          FROM "+DTB.DISTRICT+@" a 
                          WHERE " + SQLFormat.Like("a."+DTB.DISTRICT_DESCRIPTION, strDescription, false, false);

            List<District> t = new District().SelectInternal(new List<District>(), strSQL) as List<District>;
            return t;

        }

        internal static void Union(long mainActivityId, long districtId)
        {
            // The parameters bind in order: every PERSON row pointing at districtId is repointed
            // to mainActivityId. The district row districtId itself stays in DISTRICT until
            // DeleteNotUsed removes it.
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON SET DISTRICT_ID=? WHERE DISTRICT_ID=?", mainActivityId, districtId);
        }

        internal static void DeleteNotUsed()
        {
            // The IS NOT NULL filter is needed because NOT IN against a list that contains NULL is
            // never true. Without it, a single person with no district would stop every deletion.
            DataObjectRow.ExecuteNonQuery("DELETE FROM DISTRICT D WHERE D.ID NOT IN (SELECT P.DISTRICT_ID FROM PERSON p WHERE P.DISTRICT_ID IS NOT NULL)");
        }

    }
}
