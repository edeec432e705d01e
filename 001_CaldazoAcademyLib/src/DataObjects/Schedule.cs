using System;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects {
    /// <summary>
    /// Class wich represents the SCHEDULE table at the database.
    /// </summary>
    [DataObject()]
    public class Schedule : DataObject {

        /// <summary>
        /// Builder
        /// </summary>
        public Schedule()
            : base("SCHEDULE", null) { }

        /// <summary>
        /// Builder that the selection of the data
        /// </summary>
        public Schedule(long lngID)
            : this() {
            String selectCommand = string.Format("SELECT * FROM SCHEDULE WHERE id={0}", lngID);

            // Fills this instance with the row for lngID; the static Select returns a
            // DataObjectRow instead.
            SelectInternal(selectCommand);
        }

        #region Properties
        #region public long Id
        /// <summary>
        /// id
        /// </summary>
        [DataObjectField(true)]
        public long Id {
            get { return System.Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        #endregion 

        #region public long RoomId
        /// <summary>
        /// room_id
        /// </summary>
        [DataObjectField(false)]
        public long RoomId {
            // Convert.ToInt64 throws InvalidCastException when ROOM_ID is DBNull. Unlike
            // ProspectId and FinalDate, there is no NULL mapping here.
            get { return System.Convert.ToInt64(this["ROOM_ID"]); }
            set { this["ROOM_ID"] = value; }
        }
        #endregion

        #region public long ProspectId
        /// <summary>
        /// prospect_id
        /// </summary>
        [DataObjectField(false)]
        public long ProspectId {
            get {
                // NULL reads as 0, so a stored 0 and a missing prospect look the same. The setter
                // stores whatever it gets, so assigning 0 writes 0, not NULL.
                if (this["PROSPECT_ID"] == DBNull.Value) {
                    return 0;
                }
                return System.Convert.ToInt64(this["PROSPECT_ID"]);
            }
            set { this["PROSPECT_ID"] = value; }
        }
        #endregion

        #region public DateTime FinalDate
        /// <summary>
        /// final_date
        /// </summary>
        [DataObjectField(false)]
        public DateTime FinalDate {
            get {
                // NULL reads as DateTime.MinValue. The setter does not map it back, so writing an
                // unchanged empty date stores MinValue rather than NULL.
                if (this["FINAL_DATE"] == DBNull.Value) {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["FINAL_DATE"]);
            }
            set { this["FINAL_DATE"] = value; }
        }
        #endregion
        #endregion

        #region Herança

        /// <summary>
        /// Não funciona com generics, CreateNew foi criado para prover polimorfismo and dessa forma
        /// os métodos que exigirem Classes com um mesmo ancestral que não implementa Genéricos, podem ser
        /// usados em Classes que sejam derivadas desse mesmo ancetral que não implementam Genéricos
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew() {
            // Blank instance so base-class code can create a Schedule without generics.
            return new Schedule();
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
            string[] strFields = new string[] { "NAME" };
            sb.Append(" SELECT * ");
            sb.Append(" FROM ");
            sb.Append(" SCHEDULE ");
            // The grid search filters on NAME only and adds no ORDER BY, so row order is left to
            // the database.
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// A partir de um DataRow retorna o DataRow do agendamento com o mesmo id
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {
            // objOldDataRow must carry an "id" column; only that value is used.
            string sql = string.Format("SELECT * FROM SCHEDULE WHERE id={0}", objOldDataRow["id"]);

            DataSet ds = DataObjectRow.DataSource(sql);

            // Throws IndexOutOfRangeException when no SCHEDULE row has that id.
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Função que retorna o total de linhas encontradas para fins de paginação
        /// </summary>
        public static int GetCount() {
            // Counts every row regardless of filter. Pair it with SelectLimited, and pair the
            // overload below with SelectWhere.
            object objReturn = new Schedule().InternalExecuteScalar("SELECT COUNT(ID) FROM SCHEDULE");

            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Função que retorna o total de linhas encontradas para fins de paginação
        /// </summary>
        public static int GetCount(string strField, string strFindExpression) {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT COUNT(ID) FROM SCHEDULE WHERE ");
            // Same SuperLike filter as SelectWhere, so the count and the pages agree when both get
            // the same field and expression.
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            object objReturn = new Schedule().InternalExecuteScalar(sql.ToString());

            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Recupera registros do banco com paginação
        /// </summary>
        public static List<Schedule> SelectLimited(int offset, int limit) {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");
            // Limit comes before offset, both ahead of the column list. With no ORDER BY, the
            // database chooses the rows in each page.
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));

            sb.Append("* FROM SCHEDULE");

            return new Schedule().SelectInternal(new List<Schedule>(), sb.ToString()) as List<Schedule>;
        }

        /// <summary>
        /// Recupera registros do banco com paginação
        /// </summary>
        public static List<Schedule> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM SCHEDULE WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new Schedule().SelectInternal(new List<Schedule>(), sb.ToString()) as List<Schedule>;
        }

        /// <summary>
        /// Recupera todos os registros da tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Schedule> SelectAll() {
            return new Schedule().SelectInternal(new List<Schedule>(), "SELECT * FROM SCHEDULE") as List<Schedule>;
        }

        /// <summary>
        /// Recupera todos os registros da tabela Filtrando por lngId
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Schedule> SelectAll(long lngID) {
            // ID is the primary key, so the list holds zero or one Schedule.
            return new Schedule().SelectInternal(new List<Schedule>(), "SELECT * FROM SCHEDULE WHERE ID=" + lngID) as List<Schedule>;
        }
        #endregion

        #region Métodos Static para Manipular dados

        /// <summary>
        /// Insere um objeto no banco de dados.
        /// </summary>
        /// <param name="t">Objeto</param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Schedule Insert(Schedule t) {
            // The cast throws InvalidCastException if Insert returns an object that is not a
            // Schedule.
            return (Schedule)t.Insert();
        }

         /// <summary>
        /// Atualiza um objeto no banco de dados
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Schedule Update(Schedule t) {
            return (Schedule)t.Update();
        }

        /// <summary>
        /// Apaga um objeto no banco de dados
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Schedule t) {
            t.Delete();
        }

        #endregion

        #region Métodos específicos
        /// <summary>
        /// Recupera uma linha na tabela filtrando pela chave primaria
        /// </summary>
        public static DataObjectRow Select(long lngAccordId) {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" *");
            sb.Append(" FROM");
            sb.Append(" SCHEDULE");
            // The id is appended as a number. Matching on the primary key returns at most one row.
            sb.Append(" WHERE id = ").Append(lngAccordId);

            DataObjectRow dor = null;

            try {
                dor = DataObjectRow.SelectSingle(sb.ToString());
            } catch (Exception ex) {
                throw ex;
            }
            return dor;
        }
        #endregion
    }

}
