using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /*
	 * Método que faz acesso à tabela "REL_HISTORY_PUPIL".
     * 
     * Tabela de relacionamento entre histórico e aluno
     * */
    [DataObjectAttribute()]
    public class RelHistoryPupil : DataObject
    {
        /// <summary>
        /// Link table between a pupil and a history record.
        /// </summary>
        public RelHistoryPupil() : base("REL_HISTORY_PUPIL", null){}

        public RelHistoryPupil(long lngID):this()
        {
            string strSQL = string.Format("SELECT * FROM REL_HISTORY_PUPIL WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        public long PupilId
        {
            // A null pupil or history id reads as 0.
            get { return DataConvert.ToInt64(this["PUPIL_ID"], 0); }
            set { this["PUPIL_ID"] = value; }
        }
        public long HistoryPupilId
        {
            get { return DataConvert.ToInt64(this["HISTORY_PUPIL_ID"], 0); }
            set { this["HISTORY_PUPIL_ID"] = value; }
        }
        /// <summary>
		/// Cria uma nova isntancia de RelHistoryPupil
		/// </summary>
		/// <returns>Instancia de RelHistoryPupil</returns>
		public override DataObject CreateNew()
		{
			return new RelHistoryPupil();
		}

		protected override string[] ReadOnlyFields
		{
			get { return new string[] { "ID" }; }
		}

		protected override string[] PrimaryKeyFields
		{
			get { return new string[] { "ID" }; }
		}

		#region ContSearch
		/// <summary>
		/// Retorna um dataset para ser usado no Gridview de consulta.
		/// </summary>
		/// <param name="strFind">Expressão de Pesquisa</param>
		/// <returns>Lista contendo os dados do parametro</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(String strFind)
		{
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			string[] strFields = new string[]{ 
				"NAME"
			};
			strSQL.Append("SELECT acc.* ");
			strSQL.Append("FROM ");
            strSQL.Append("REL_HISTORY_PUPIL acc ");
            // Searches a NAME column on this link table; the query depends on that column
            // existing.
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

			return DataObjectRow.DataSource(strSQL.ToString());
		}
		#endregion
		#region Static Methods
        /// <summary>
        /// Retorna um DataRow com os valores da tabela REL_HISTORY_PUPIL 
        /// baseado no objOldDataRow recebido como parametro.
        /// </summary>
        /// <param name="objOldDataRow">Linha com os dados a serem consultados</param>
        /// <returns>Informações do tipo de entidade.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
		{
			#region SQL Statement
            string strSQL = string.Format("SELECT * FROM REL_HISTORY_PUPIL WHERE id={0}", objOldDataRow["id"]);
			#endregion

			DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            return objDataSet.Tables[0].Rows[0];
		}
		#endregion

		/// <summary>
		/// Realiza o insert na tabela.
		/// </summary>
		/// <param name="t">Objeto a ser inserido.</param>
		/// <returns>Retorna o objeto inserido.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static Caldazo.Academy.Lib.DataObjects.RelHistoryPupil Insert(Caldazo.Academy.Lib.DataObjects.RelHistoryPupil t)
		{
            return (RelHistoryPupil)t.Insert();
		}

		/// <summary>
		/// Realiza o update na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser atualizado.</param>
		/// <returns>Retorna o objeto atualizado.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
        public static Caldazo.Academy.Lib.DataObjects.RelHistoryPupil Update(Caldazo.Academy.Lib.DataObjects.RelHistoryPupil t)
		{
            return (RelHistoryPupil)t.Update();
		}

		/// <summary>
		/// Executa o delete na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser deltado.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelHistoryPupil t)
		{
			t.Delete();
		}

        public short EnrollStatus
        {
            // A null enroll_status reads as 0.
            get { return DataConvert.ToInt16(this["enroll_status"], (short)0); }
            set  { this["enroll_status"] = value; }
        }

        public DateTime ActionDate
        {
            // Called without a default, so how a null action_date comes back depends on
            // DataConvert.
            get { return DataConvert.ToDateTime(this["action_date"]); }
            set { this["action_date"] = value; }
        }


        public static System.Data.DataSet Select(int year, int month)
        {
            // Returns one row per link whose history date falls in the given year and month;
            // DatePart emits the database-specific expression for each part.
            string strSQL = "SELECT rhp.enroll_status, per.code,per.name\r\n                        FROM REL_HISTORY_PUPIL rhp INNER JOIN history_pupil hp ON hp.id=rhp.history_pupil_id\r\n                                                   INNER JOIN PUPIL PUP on pup.id=rhp.pupil_id\r\n                                                   INNER JOIN person per on per.id=pup.person_id\r\n                        WHERE " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "hp.history_pupil_date") + " = ? AND " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "hp.history_pupil_date") + " = ?";
            // The placeholders bind in order: year first, then month.
            DataSet dsReturn = DataObjectRow.DataSource(strSQL, year, month);
            return dsReturn;
        }


        public static void ClearHistory(long historyPupilId, IDbTransaction transaction)
        {
            // Removes every pupil link of the history record within the caller's transaction, so
            // it commits or rolls back together with the rest of that work.
            DataObjectRow.ExecuteNonQuery("delete from rel_history_pupil where history_pupil_id=?", transaction, historyPupilId);
        }

    }

}
