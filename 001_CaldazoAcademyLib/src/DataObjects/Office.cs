using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects {
    /// <summary>
    /// Class wich represents the OFFICE table at the database.
    /// </summary>
    [DataObject]
    public class Office : DataObject {

        /// <summary>
        /// Guards every read and write of GetPagesCountCache, since a Dictionary is not safe for
        /// concurrent use across requests.
        /// </summary>
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Page counts keyed by rowsPerPage, filter and product type. The Insert, Update and Delete
        /// overrides empty it, so a count never outlives a change made through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Builder
        /// </summary>
        public Office()
            : base("OFFICE") { }

        /// <summary>
        /// Builder that selects the record data
        /// </summary>		
        public Office(long lngId)
            : base("OFFICE") {
            //Realiza o select trazendo os dados do registro em questão
            SelectInternal("SELECT * FROM OFFICE WHERE ID = ?", new object[] { lngId });
        }

        #region  Properties

        #region public long Id
        /// <summary>
        /// id
        /// </summary>
        [DataObjectField(true)]
        public long Id {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        #endregion

        #region public string Description
        /// <summary>
        /// description
        /// </summary>
        [DataObjectField(false)]
        public string Description {
            get {
                return DataConvert.ToString(this["DESCRIPTION"], "");
            }
            set { this["DESCRIPTION"] = value; }
        }
        #endregion

        #endregion
        #region Herança

        /// <summary>
        /// Não funciona com generics, CreateNew foi criado para prover polimorfismo and dessa forma
        /// os métodos que exigirem Classes com um mesmo ancestral que não implementa Genéricos, podem ser
        /// usados em Classes que sejam derivadas desse mesmo ancetral que não implementam Genéricos
        /// </summary>
        public override DataObject CreateNew() {
            // Returns a blank Office so base-class code can build instances of the right type
            // without generics.
            return new Office();
        }

        #region protected override string[] ReadOnlyFields
        /// <summary>
        /// Campos que não serão atualizados no banco pelo UPDATE
        /// </summary>
        protected override string[] ReadOnlyFields {
            get {
                return new string[] { "ID" };
            }
        }

        #endregion

        #region protected override string[] PrimaryKeyFields
        /// <summary>
        /// Campos que são chave primária na tabela do banco
        /// </summary>
        protected override string[] PrimaryKeyFields {
            get {
                return new string[] { "ID" };
            }
        }
        #endregion
        #endregion

        #region Métodos Static para recuperar dados

        /// <summary>
        /// Recupera registros para listagem em DataTable
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind) {
            StringBuilder sb = new StringBuilder();

            string[] _searchfields = new string[] { "ID", "DESCRIPTION" };

            sb.Append("SELECT * ");
            sb.Append("FROM ");
            sb.Append("OFFICE ");
            // The search spans ID and DESCRIPTION, and results are ordered by DESCRIPTION.
            sb.Append("WHERE ").Append(SQLFormat.SuperLike(_searchfields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND)).Append(" ORDER BY DESCRIPTION ASC");

            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// Função que retorna o total de páginas disponíveis dentro da paginação de offices
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType) {
            // Null arguments format as empty text, so (10, "abc", null) gives "10_abc_".
            // strProductType only varies the key; the count query does not use it.
            string cacheKey = String.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            // The lock covers only the lookup, so the query below runs unlocked. If two callers
            // miss at once, both query and the later store overwrites the earlier one.
            lock (SyncObject) {
                if (GetPagesCountCache.ContainsKey(cacheKey)) {
                    return GetPagesCountCache[cacheKey];
                }
            }
            Office objOffice = new Office();
            StringBuilder sb = new StringBuilder();
            string[] _searchfields = new string[] { "ID", "DESCRIPTION" };
            sb.Append(" SELECT ");
            sb.Append(" COUNT(O.ID)");
            sb.Append(" FROM ");
            sb.Append(" OFFICE O ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(_searchfields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            string sql = sb.ToString();
            int linhas = Convert.ToInt32(objOffice.InternalExecuteScalar(sql));

            // The row count and rowsPerPage go to CalculatePagesCount, and its result is narrowed
            // to int.
            int iReturn = (int)DataObjectUtils.CalculatePagesCount(linhas, rowsPerPage);
            lock (SyncObject) {
                GetPagesCountCache[cacheKey] = iReturn;
            }
            return iReturn;
        }

        /// <summary>
        /// Recupera todos os registros da tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Office> SelectAll() {
            // Loads only ID and DESCRIPTION, the two columns the properties read.
            return new Office().SelectInternal(new List<Office>(), "SELECT ID, DESCRIPTION FROM OFFICE") as List<Office>;
        }

        #endregion
        #region Métodos Static para Manipular dados

        /// <summary>
        /// Insere um objeto no banco de dados.
        /// </summary>
        /// <param name="e">Objeto</param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Office Insert(Office e) {
            // The static wrappers call the instance overrides below, so they also clear the
            // page-count cache.
            return (Office)e.Insert();
        }

        /// <summary>
        /// Atualiza um objeto no banco de dados
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Office Update(Office e) {
            return (Office)e.Update();
        }

        /// <summary>
        /// Apaga um objeto no banco de dados
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Office e) {
            e.Delete();
        }

        public override DataObject Insert() {
            // The cache is cleared only after the write succeeds; if base.Insert throws, it is
            // left as it was.
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update() {
            // Same rule as Insert: the cache is cleared only once the update has returned.
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete() {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        #endregion

        #region select
        /// <summary>
        /// Recupera Uma Linha
        /// </summary>
        public static DataObjectRow Select(long lngOfficeId) {
            StringBuilder sb = new StringBuilder();
            // The id is bound to the ? placeholder rather than written into the text.
            sb.Append("SELECT * FROM OFFICE WHERE ID=?");

            DataObjectRow dor = null;
            try {
                dor = DataObjectRow.SelectSingle(sb.ToString(), lngOfficeId);
            } catch (Exception ex) {
                throw ex;
            }
            return dor;
        }

        /// <summary>
        /// Recupera um datarow com dados do office
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {
            string sql = string.Format("SELECT * FROM OFFICE WHERE id=?");

            // Only the ID column of objOldDataRow is read, so the row must carry it.
            DataSet ds = DataObjectRow.DataSource(sql, objOldDataRow["ID"]);

            // Throws IndexOutOfRangeException when no OFFICE row has that id, for example after it
            // was deleted.
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Recupera da base de dados um office pelo seu nome.
        /// </summary>
        /// <param name="officeName">nome do office</param>
        /// <returns>Office encontrado</returns>
        public static Office GetByName(string officeName) {
            Office objOffice = new Office();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM OFFICE OFF WHERE ").Append(SQLFormat.Like("off.description", officeName, false, false));
            // Never returns null. With no match the caller gets the new Office, filled only as far
            // as SelectInternal fills it.
            objOffice.SelectInternal(sql.ToString());

            return objOffice;
        }
        #endregion
    }
}
