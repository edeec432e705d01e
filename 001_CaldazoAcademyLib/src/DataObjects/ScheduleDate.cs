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
    /// Class wich represents the SCHEDULE_DATE table at the database.
    /// </summary>
    [DataObject()]
    public class ScheduleDate : DataObject {

        /// <summary>
        /// Builder
        /// </summary>
        public ScheduleDate()
            : base("SCHEDULE_DATE", null) { }

        /// <summary>
        /// Builder that the selection of the data
        /// </summary>
        public ScheduleDate(long lngID)
            : this() {
            String selectCommand = string.Format("SELECT * FROM SCHEDULE_DATE WHERE ID={0}", lngID);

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

        #region public long ScheduleId
        /// <summary>
        /// schedule_id
        /// </summary>
        [DataObjectField(false)]
        public long ScheduleId {
            // Throws InvalidCastException when SCHEDULE_ID is DBNull. Only the two time-table
            // dates map NULL.
            get { return System.Convert.ToInt64(this["SCHEDULE_ID"]); }
            set { this["SCHEDULE_ID"] =  value; }
        }
        #endregion

        #region public DateTime InitialTimeTable
        /// <summary>
        /// initial_timeTable
        /// </summary>
        [DataObjectField(false)]
        public DateTime InitialTimeTable {
            get {
                // NULL reads as DateTime.MinValue. The setter stores the value as given, so an
                // unchanged empty time written back becomes MinValue, not NULL.
                if (this["INITIAL_TIMETABLE"] == DBNull.Value) {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["INITIAL_TIMETABLE"]);
            }
            set { this["INITIAL_TIMETABLE"] = value; }
        }
        #endregion

        #region public DateTime FinalTimeTable
        /// <summary>
        /// final_timeTable
        /// </summary>
        [DataObjectField(false)]
        public DateTime FinalTimeTable {
            get {
                // Same NULL rule as InitialTimeTable.
                if (this["FINAL_TIMETABLE"] == DBNull.Value) {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["FINAL_TIMETABLE"]);
            }
            set { this["FINAL_TIMETABLE"] = value; }
        }
        #endregion

        #region public int Frequency
        /// <summary>
        /// frequency
        /// </summary>
        [DataObjectField(false)]
        public int Frequency {
            // Convert.ToInt32 throws InvalidCastException on DBNull and OverflowException if the
            // stored value lies outside the int range.
            get { return System.Convert.ToInt32(this["FREQUENCY"]); }
            set { this["FREQUENCY"] = value; }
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
            // Blank instance so base-class code can create a ScheduleDate without generics.
            return new ScheduleDate();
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
        /// A partir de um DataRow retorna o DataRow da data de agendamento com o mesmo id
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {
            // objOldDataRow must carry an "ID" column; only that value is used.
            string sql = string.Format("SELECT * FROM SCHEDULE_DATE WHERE ID={0}", objOldDataRow["ID"]);

            DataSet ds = DataObjectRow.DataSource(sql);

            // Throws IndexOutOfRangeException when no SCHEDULE_DATE row has that id.
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Função que retorna o total de linhas encontradas para fins de paginação
        /// </summary>
        public static int GetCount() {
            // Counts every row regardless of filter. The overload below counts with the same
            // filter that SelectWhere applies.
            object objReturn = new ScheduleDate().InternalExecuteScalar("SELECT COUNT(ID) FROM SCHEDULE_DATE");

            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Função que retorna o total de linhas encontradas para fins de paginação
        /// </summary>
        public static int GetCount(string strField, string strFindExpression) {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT COUNT(ID) FROM SCHEDULE_DATE WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            object objReturn = new ScheduleDate().InternalExecuteScalar(sql.ToString());

            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Recupera registros do banco com paginação
        /// </summary>
        public static List<ScheduleDate> SelectLimited(int offset, int limit) {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");
            // Limit comes before offset, both ahead of the column list. With no ORDER BY, the
            // database chooses the rows in each page.
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));

            sb.Append("* FROM SCHEDULE_DATE");

            return new ScheduleDate().SelectInternal(new List<ScheduleDate>(), sb.ToString()) as List<ScheduleDate>;
        }

        /// <summary>
        /// Recupera registros do banco com paginação
        /// </summary>
        public static List<ScheduleDate> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM SCHEDULE_DATE WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new ScheduleDate().SelectInternal(new List<ScheduleDate>(), sb.ToString()) as List<ScheduleDate>;
        }

        /// <summary>
        /// Recupera todos os registros da tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ScheduleDate> SelectAll() {
            return new ScheduleDate().SelectInternal(new List<ScheduleDate>(), "SELECT * FROM SCHEDULE_DATE") as List<ScheduleDate>;
        }

        /// <summary>
        /// Recupera todos os registros da tabela Filtrando por lngId
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ScheduleDate> SelectAll(long lngID) {
            // ID is the primary key, so the list holds zero or one ScheduleDate.
            return new ScheduleDate().SelectInternal(new List<ScheduleDate>(), "SELECT * FROM SCHEDULE_DATE WHERE ID=" + lngID) as List<ScheduleDate>;
        }
        #endregion

        #region Métodos Static para Manipular dados

        /// <summary>
        /// Insere um objeto no banco de dados.
        /// </summary>
        /// <param name="t">Objeto</param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ScheduleDate Insert(ScheduleDate t) {
            // The cast throws InvalidCastException if Insert returns an object that is not a
            // ScheduleDate.
            return (ScheduleDate)t.Insert();
        }

         /// <summary>
        /// Atualiza um objeto no banco de dados
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ScheduleDate Update(ScheduleDate t) {
            return (ScheduleDate)t.Update();
        }

        /// <summary>
        /// Apaga um objeto no banco de dados
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ScheduleDate t) {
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
            sb.Append(" SCHEDULE_DATE");
            // The id is appended as a number. Matching on the primary key returns at most one row.
            sb.Append(" WHERE ID = ").Append(lngAccordId);

            DataObjectRow dor = null;

            try {
                dor = DataObjectRow.SelectSingle(sb.ToString());
            } catch (Exception ex) {
                throw ex;
            }
            return dor;
        }

        /// <summary>
        /// Recupera os registros relacionados com agendamento
        /// </summary>
        /// <param name="lngScheduleId">id agendamento</param>
        /// <returns>Lista de ScheduleDate</returns>
        public static List<ScheduleDate> GetByScheduleId(long lngScheduleId) {
            ScheduleDate objScheduleDate = new ScheduleDate();

            // The inner join drops dates whose SCHEDULE_ID has no SCHEDULE row, so an unknown
            // schedule id gives an empty list. The id is bound to the ? placeholder. SELECT * also
            // returns the SCHEDULE columns, including a second ID.
            return objScheduleDate.SelectInternal(new List<ScheduleDate>(), "SELECT * FROM SCHEDULE_DATE SD INNER JOIN SCHEDULE S ON (SD.SCHEDULE_ID=S.ID AND S.ID=?)", new object[] { lngScheduleId }) as List<ScheduleDate>;
        }
        #endregion
    }

}
