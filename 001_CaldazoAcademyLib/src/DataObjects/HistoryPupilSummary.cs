using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /*
	 * Método que faz acesso à tabela "HISTORY_PUPIL_SUMMARY".
    * 
    * Tabela que armazena o resumo financeiro do histórico de pagamento(MENS,MAT,INFO)
    * status 0 = vigente, 2 = cancelada
     * */
    [DataObjectAttribute()]
    public class HistoryPupilSummary : DataObject
    {
        public HistoryPupilSummary() : base("HISTORY_PUPIL_SUMMARY", null){}

        public HistoryPupilSummary(long lngID):this()
        {
            // The id is a long formatted into the SQL, so no quoting is needed.
            string strSQL = string.Format("SELECT * FROM HISTORY_PUPIL_SUMMARY WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
		/// <summary>
		/// Null QUANTITY, HISTORY_PUPIL_ID, STATUS and PAYMENT_SITUATION all read as 0 through
		/// DataConvert defaults.
		/// </summary>
		public int Quantity
		{
            get { return DataConvert.ToInt32(this["QUANTITY"], 0); }
            set { this["QUANTITY"] = value; }
		}
        public long HistoryPupilId
        {
            get { return DataConvert.ToInt64(this["HISTORY_PUPIL_ID"], 0); }
            set { this["HISTORY_PUPIL_ID"] = value; }
        }
        public short Status
        {
            // Per the class note, 0 means current and 2 means cancelled; a null status therefore
            // reads as current.
            get { return DataConvert.ToInt16(this["STATUS"], 0); }
            set { this["STATUS"] = value; }
        }
        public short PaymentSituation
        {
            get { return DataConvert.ToInt16(this["PAYMENT_SITUATION"], 0); }
            set { this["PAYMENT_SITUATION"] = value; }
        }
        /// <summary>
		/// Cria uma nova isntancia de HistoryPupilSummary
		/// </summary>
		/// <returns>Instancia de HistoryPupilSummary</returns>
		public override DataObject CreateNew()
		{
			return new HistoryPupilSummary();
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
            strSQL.Append("HISTORY_PUPIL_SUMMARY acc ");
            // Searches a NAME column on the summary table; the query depends on that column
            // existing.
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

			return DataObjectRow.DataSource(strSQL.ToString());
		}
		#endregion
		#region Static Methods
        /// <summary>
        /// Retorna um DataRow com os valores da tabela HISTORY_PUPIL_SUMMARY 
        /// baseado no objOldDataRow recebido como parametro.
        /// </summary>
        /// <param name="objOldDataRow">Linha com os dados a serem consultados</param>
        /// <returns>Informações do tipo de entidade.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
		{
			#region SQL Statement
            string strSQL = string.Format("SELECT * FROM HISTORY_PUPIL_SUMMARY WHERE id={0}", objOldDataRow["id"]);
			#endregion

			DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            // Throws when the id is not found, since Rows[0] is read unconditionally.
            return objDataSet.Tables[0].Rows[0];
		}
		#endregion

		/// <summary>
		/// Realiza o insert na tabela.
		/// </summary>
		/// <param name="t">Objeto a ser inserido.</param>
		/// <returns>Retorna o objeto inserido.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static Caldazo.Academy.Lib.DataObjects.HistoryPupilSummary Insert(Caldazo.Academy.Lib.DataObjects.HistoryPupilSummary t)
		{
            // The cast through object lets the DataObject result be cast to the concrete type.
            return (HistoryPupilSummary)t.Insert();
		}

		/// <summary>
		/// Realiza o update na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser atualizado.</param>
		/// <returns>Retorna o objeto atualizado.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
        public static Caldazo.Academy.Lib.DataObjects.HistoryPupilSummary Update(Caldazo.Academy.Lib.DataObjects.HistoryPupilSummary t)
		{
            return (HistoryPupilSummary)t.Update();
		}

		/// <summary>
		/// Executa o delete na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser deltado.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(HistoryPupilSummary t)
		{
			t.Delete();
		}

        /// <summary>
        /// Returns quantity totals per status and history date within the half-open range
        /// [dateTime1, dateTime2).
        /// </summary>
        public static System.Data.DataSet Select(DateTime dateTime1, DateTime dateTime2, bool showSubstatus)
        {
            // row_type is the constant 9 on every row. When showSubstatus is true,
            // payment_situation is both selected and grouped on, so totals split by it; otherwise
            // sub_status is -1 and only status and date group. Both format arguments must switch
            // together or the GROUP BY becomes invalid.
            string strSQL = string.Format("select 9 as row_type , hps.status,sum( hps.quantity) as quantity, {0}, hp.history_pupil_date from history_pupil_summary hps \r\n                            inner join  history_pupil hp on hp.id=hps.history_pupil_id\r\n                        where  hp.history_pupil_date >= ? and  hp.history_pupil_date < ? \r\n                        group by {1}hps.status, hp.history_pupil_date\r\n                        order by hp.history_pupil_date"
                , showSubstatus ? "hps.payment_situation as sub_status" : "-1 as sub_status"
                , showSubstatus ? "hps.payment_situation," : "");
            // The two ? placeholders bind in order to dateTime1 (inclusive) and dateTime2
            // (exclusive).
            DataSet dsReturn = DataObjectRow.DataSource(strSQL, dateTime1, dateTime2);
            return dsReturn;
        }
	}
}
