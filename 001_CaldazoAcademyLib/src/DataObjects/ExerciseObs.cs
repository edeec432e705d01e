using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /*
	 * Método que faz acesso à tabela "EXERCISE_OBS".
    * 
    * Tabela que armazena as observações relacionadas aos exercícios realizados
     * */
    [DataObjectAttribute()]
    public class ExerciseObs : DataObject
    {
        /// <summary>
        /// Binds this object to the EXERCISE_OBS table.
        /// </summary>
        public ExerciseObs() : base("EXERCISE_OBS", null){}

        public ExerciseObs(long lngID):this()
        {
            // Loads by id; the value is a long, so formatting it into the SQL adds no quoting
            // issue.
            string strSQL = string.Format("SELECT * FROM EXERCISE_OBS WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        /// <summary>
		/// Descrição da observação
		/// </summary>
        [DataObjectField(false)]
		public string Description
		{
            // A null DESCRIPTION reads as an empty string.
            get { return DataConvert.ToString(this["DESCRIPTION"], ""); }
            set { this["DESCRIPTION"] = value; }
		}
        /// <summary>
		/// Cria uma nova isntancia de ExerciseObs
		/// </summary>
		/// <returns>Instancia de ExerciseObs</returns>
		public override DataObject CreateNew()
		{
			return new ExerciseObs();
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
				"DESCRIPTION"
			};
			strSQL.Append("SELECT acc.* ");
			strSQL.Append("FROM ");
            strSQL.Append("EXERCISE_OBS acc ");
            // Free-text search is over DESCRIPTION only.
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

			return DataObjectRow.DataSource(strSQL.ToString());
		}
		#endregion
		#region Static Methods
        /// <summary>
        /// Retorna um DataRow com os valores da tabela EXERCISE_OBS 
        /// baseado no objOldDataRow recebido como parametro.
        /// </summary>
        /// <param name="objOldDataRow">Linha com os dados a serem consultados</param>
        /// <returns>Informações do tipo de entidade.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
		{
			#region SQL Statement
            string strSQL = string.Format("SELECT * FROM EXERCISE_OBS WHERE id={0}", objOldDataRow["id"]);
			#endregion

			DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            // Throws when no row with that id exists.
            return objDataSet.Tables[0].Rows[0];
		}
		#endregion

		/// <summary>
		/// Realiza o insert na tabela.
		/// </summary>
		/// <param name="t">Objeto a ser inserido.</param>
		/// <returns>Retorna o objeto inserido.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static Caldazo.Academy.Lib.DataObjects.ExerciseObs Insert(Caldazo.Academy.Lib.DataObjects.ExerciseObs t)
		{
            return (ExerciseObs)t.Insert();
		}

		/// <summary>
		/// Realiza o update na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser atualizado.</param>
		/// <returns>Retorna o objeto atualizado.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
        public static Caldazo.Academy.Lib.DataObjects.ExerciseObs Update(Caldazo.Academy.Lib.DataObjects.ExerciseObs t)
		{
            return (ExerciseObs)t.Update();
		}

		/// <summary>
		/// Executa o delete na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser deltado.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ExerciseObs t)
		{
			t.Delete();
		}

        public static DataObjectRow Select(long Id)
        {
            global::System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" *");
            strSQL.Append(" FROM");
            strSQL.Append(" exercise_obs");
            // The id is appended as a numeric literal.
            strSQL.Append(" WHERE id = ").Append(Id);

            DataObjectRow oRetorno = null;

            try
            {
                oRetorno = DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception oError)
            {
                // Rethrowing with "throw oError" resets the stack trace to this line; the catch
                // adds nothing else.
                throw oError;
            }

            return oRetorno;
        }
    }
}
