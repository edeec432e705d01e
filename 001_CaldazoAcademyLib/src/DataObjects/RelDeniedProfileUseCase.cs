#undef MONO
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Odbc;
using System.Text;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;


namespace Caldazo.Academy.Lib.DataObjects
{
	[System.ComponentModel.DataObject]
	public class RelDeniedProfileUseCase : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		#region Constructors

		//-------------------------------------------
		/// <summary>
		/// default constructor
		/// </summary>
		public RelDeniedProfileUseCase() : base("REL_DENIED_PROFILE_USE_CASE", null)
		{

		}
		//-------------------------------------------
		/// <summary>
		/// create the object and fill with row information
		/// </summary>
		public RelDeniedProfileUseCase(long lngID) : this()
		{
			// The id is formatted into the SQL text, and the row found (if any) fills this
			// instance.
			string strSQL = String.Format("SELECT * FROM REL_DENIED_PROFILE_USE_CASE WHERE id={0}", lngID);
			this.SelectInternal(strSQL);

		}
		//-------------------------------------------
		#endregion

		#region Public Properties

		//-------------------------------------------
		[DataObjectField(true)]
		public long Id
		{
			get { return System.Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		[DataObjectField(false)]
		public long AccessProfileId
		{
			get { return System.Convert.ToInt64(this["ACCESS_PROFILE_ID"]); }
			set { this["ACCESS_PROFILE_ID"] = value; }
		}
		[DataObjectField(false)]
		public long UseCaseId
		{
			get { return System.Convert.ToInt64(this["USE_CASE_ID"]); }
			set { this["USE_CASE_ID"] = value; }
		}
		

		#endregion

		#region Internal Methods

		//-------------------------------------------
		public override DataObject CreateNew()
		{
			return new RelDeniedProfileUseCase();
		}

		//-------------------------------------------
		protected override string[] ReadOnlyFields
		{
			get
			{
				// ID is listed as read-only and is also the only primary key field.
				return new string[] { "ID" };
			}
		}
		//-------------------------------------------
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[] { "ID" };
			}
		}
		//-------------------------------------------

		#endregion

		#region Public Static Methods

		//-------------------------------------------
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			StringBuilder strSQL = new StringBuilder();

			// The search text is matched only against ACCESS_PROFILE_ID, not against the joined
			// use case description.
			string[] strArrFields =
					{
						"ACCESS_PROFILE_ID"

					};

            // The inner join drops any relation row whose use case no longer exists in USE_CASE,
            // so the grid shows only rows with a description.
            strSQL.Append(" SELECT UC.DESCRIPTION, RDU.* FROM REL_DENIED_PROFILE_USE_CASE RDU INNER JOIN USE_CASE UC ON (RDU.USE_CASE_ID=UC.ID) ");
			strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strArrFields, strFind, SQLFormat.EnumSQLLogic.AND));


			return DataObjectRow.DataSource(strSQL.ToString());
		}
		//-------------------------------------------
		/// <summary>
		/// Selects a row from REL_DENIED_PROFILE_USE_CASE based on information present in a different row
		/// </summary>
		/// <returns>Instance of DataRow from REL_DENIED_PROFILE_USE_CASE</returns>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Reads the id from the given row and fetches the current version of that record.
			string strSQL = "SELECT * FROM REL_DENIED_PROFILE_USE_CASE WHERE id=?";
			DataSet objDataSet = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);
			// Indexing Rows[0] throws if the record is gone, so the caller gets an exception
			// rather than null.
			return objDataSet.Tables[0].Rows[0];
		}
		//-------------------------------------------
		/// <summary>
		/// Retrieves the number of records in the database
		/// </summary>
		/// <returns>Returns the retrieved values</returns>
		public static int GetCount()
		{
			object objResult = new RelDeniedProfileUseCase().InternalExecuteScalar("SELECT COUNT(ID) FROM REL_DENIED_PROFILE_USE_CASE");
			return Convert.ToInt32(objResult);
		}
		//-------------------------------------------
		/// <summary>
		/// Retrieves the number of matching records in the database
		/// </summary>
		/// <returns>Returns the retrieved values</returns>
		public static int GetCount(string strField, string strFindExpression)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("SELECT COUNT(ID) FROM REL_DENIED_PROFILE_USE_CASE WHERE ");
			strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

			object objResult = new RelDeniedProfileUseCase().InternalExecuteScalar(strSQL.ToString());
			return Convert.ToInt32(objResult);
		}
		//-------------------------------------------
		/// <summary>
		/// Retrieves a class REL_DENIED_PROFILE_USE_CASE from the database, based on an offset ("paging")
		/// </summary>
		/// <returns>Returns a collection of RelDeniedProfileUseCase objects.</returns>
		public static List<RelDeniedProfileUseCase> SelectLimited(int offset, int limit)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("SELECT ");
			// Limit and offset go between SELECT and the column list, the position Firebird
			// expects for FIRST and SKIP, so the order of these appends matters.
			strSQL.Append(SQLFormat.Limit(limit));
			strSQL.Append(SQLFormat.OffSet(offset));
			strSQL.Append("* FROM REL_DENIED_PROFILE_USE_CASE");

			return new RelDeniedProfileUseCase().SelectInternal(new List<RelDeniedProfileUseCase>(), strSQL.ToString()) as List<RelDeniedProfileUseCase>;
		}

		/// <summary>
		/// Recupera um objeto de acordo com o campo e palavra passados como parametros
		/// </summary>
		/// <param name="strField"></param>
		/// <param name="strFindExpression"></param>
		/// <param name="offset"></param>
		/// <param name="limit"></param>
		/// <returns></returns>
		public static List<RelDeniedProfileUseCase> SelectWhere(string strField, string strFindExpression,
															 int offset, int limit)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("SELECT ");
			// Same layout as SelectLimited: limit, then offset, then the column list.
			strSQL.Append(" ").Append(SQLFormat.Limit(limit));
			strSQL.Append(SQLFormat.OffSet(offset));
			strSQL.Append("* FROM REL_DENIED_PROFILE_USE_CASE WHERE ");
			strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));
			return new
				RelDeniedProfileUseCase().SelectInternal(new List<RelDeniedProfileUseCase>(), strSQL.ToString())
				as List<RelDeniedProfileUseCase>;
		}

		//-------------------------------------------
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<RelDeniedProfileUseCase> SelectAll()
		{
			return new RelDeniedProfileUseCase().SelectInternal(new List<RelDeniedProfileUseCase>(), "SELECT * FROM REL_DENIED_PROFILE_USE_CASE") as List<RelDeniedProfileUseCase>;
		}
		//-------------------------------------------
		/// <summary>
		/// Método que retorna um objeto baseado no seu id
		/// </summary>
		/// <param name="lngID">Id do objeto</param>
		/// <returns>Retorna uma lista de objetos do tipo RelDeniedProfileUseCase </returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<RelDeniedProfileUseCase> SelectAll(long lngID)
		{
			return
				new RelDeniedProfileUseCase().SelectInternal(new List<RelDeniedProfileUseCase>(),
													"SELECT * FROM REL_DENIED_PROFILE_USE_CASE WHERE ID=" +
													lngID.ToString()) as List<RelDeniedProfileUseCase>;
		}
		//-------------------------------------------
		/// <summary>
		/// Method to insert new record
		/// </summary>
		/// <param name="t">An instance containing the infomation.</param>
		/// <returns>Returns the inserted instance.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static RelDeniedProfileUseCase Insert(RelDeniedProfileUseCase t)
		{
			return t.Insert() as RelDeniedProfileUseCase;
		}
		//-------------------------------------------
		/// <summary>
		/// Method to Update a existing record
		/// </summary>
		/// <param name="t">An instance containing the infomation.</param>
		/// <returns>Returns the updated instance.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static RelDeniedProfileUseCase Update(RelDeniedProfileUseCase t)
		{
			return t.Update() as RelDeniedProfileUseCase;
		}
		//-------------------------------------------
		/// <summary>
		/// Method to delete a existing record
		/// </summary>
		/// <param name="t">An instance containing the infomation.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(RelDeniedProfileUseCase t)
		{
			t.Delete();

		}
		//-------------------------------------------
		/// <summary>
		/// Retorna uma linha contendo os dados a partir do id do registro.
		/// </summary>
		/// <param name="lngId">Id do registro</param>
		/// <returns></returns>
		public static DataObjectRow Select(long lngId)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(" SELECT RDU.ID, RDU.ACCESS_PROFILE_ID, RDU.USE_CASE_ID, UC.DESCRIPTION AS USE_CASE_DESCRIPTION ");
			strSQL.Append(" FROM REL_DENIED_PROFILE_USE_CASE RDU INNER JOIN USE_CASE UC ON (RDU.USE_CASE_ID=UC.ID) ");
            // The id is appended straight into the SQL text rather than passed as a parameter.
            strSQL.Append(" WHERE RDU.ID=").Append(lngId);

			DataObjectRow objDataRow = null;

			try
			{
				objDataRow = DataObjectRow.SelectSingle(strSQL.ToString());
			}
			catch (Exception e)
			{
				// Rethrowing with throw e resets the stack trace to this method.
				throw e;
			}


			return objDataRow;
		}

		//-------------------------------------------
		/// <summary>
		/// Método que retorna um objeto a partir dos ids dos perfis de acesso e do Caso de Uso
		/// </summary>
		/// <param name="lngAccessProfileId">Ids dos perfis de acesso</param>
		/// <param name="lngUseCaseId">Id do Caso de Uso</param>
		/// <returns></returns>
		public static RelDeniedProfileUseCase SelectByAccessProfileAndUseCase(long[] lngAccessProfileId, long lngUseCaseId)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(" SELECT RDU.* ");
			strSQL.Append(" FROM REL_DENIED_PROFILE_USE_CASE RDU ");
			strSQL.Append(string.Format(" WHERE  RDU.USE_CASE_ID={0}  ", lngUseCaseId));
			strSQL.Append(string.Format(" AND  ("));

			// The post-increment makes the first test 0 > 0, so only the first id gets no OR in
			// front of it.
			int count = 0;
            lngAccessProfileId.ToList().ForEach(accessProfileId =>
				strSQL.Append(string.Format(" {0} RDU.ACCESS_PROFILE_ID={1}  ", count++ > 0 ? " OR " : string.Empty, accessProfileId)));

			strSQL.Append(string.Format(" ) "));

			// If several rows match, which one fills the instance depends on the base class.
			return new RelDeniedProfileUseCase().SelectInternal(strSQL.ToString()) as RelDeniedProfileUseCase;
		}

		//-------------------------------------------
		/// <summary>
		/// Retorna os casos de uso dos perfis negados
		/// </summary>
		/// <param name="lngAccessProfileId"></param>
		/// <returns></returns>
		public static List<UseCase> SelectByAccessProfileAndUseCase(long[] lngAccessProfileId)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(" SELECT uc.* ");
            strSQL.Append(" FROM REL_DENIED_PROFILE_USE_CASE RDU inner join use_case uc on uc.id=RDU.use_case_id");
			// The array must hold at least one id, as in the overload above.
			strSQL.Append(string.Format(" WHERE  ("));
			
            int count = 0;
            lngAccessProfileId.ToList().ForEach(accessProfileId =>
                strSQL.Append(string.Format(" {0} RDU.ACCESS_PROFILE_ID={1}  ", count++ > 0 ? " OR " : string.Empty, accessProfileId)));

			strSQL.Append(string.Format(" ) "));

			return SelectInternalList<UseCase>(null, strSQL.ToString());
		}

		//-------------------------------------------
		/// <summary>
		/// Retorna os perfis negados para o Caso de Uso.
		/// </summary>
		/// <param name="lngUseCaseId"></param>
		/// <returns></returns>
		public static List<RelDeniedProfileUseCase> SelectByUseCase(long lngUseCaseId)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(" SELECT RDU.* ");
			strSQL.Append(" FROM REL_DENIED_PROFILE_USE_CASE RDU ");
            strSQL.Append(string.Format(" WHERE  RDU.USE_CASE_ID=?  "));

			// The use case id is bound to the single ? placeholder.
			return DataObject.SelectInternalList<RelDeniedProfileUseCase>(null, strSQL.ToString(), lngUseCaseId);
		}
		//-------------------------------------------
		/// <summary>
		/// Método que retorna um datase para um gridview com os casos de uso que podem ser negados para o perfil de acesso.
		/// </summary>
		/// <returns></returns>
		public static DataSet SelectByAccessProfile(long lngAccessProfileId, string strFind, string prefixWord)
		{
			StringBuilder strSQL = new StringBuilder();

			string[] strArrFields =
					{
						"DESCRIPTION"

					};


			strSQL.Append(" SELECT UC.*,RAPUC.ID AS REL_DENIED_PROFILE_USE_CASE_ID ");
			strSQL.Append(" FROM ");
			// The ? here is the only placeholder and takes lngAccessProfileId.
			strSQL.Append(" USE_CASE UC LEFT JOIN REL_DENIED_PROFILE_USE_CASE RAPUC ON (RAPUC.USE_CASE_ID = UC.ID AND RAPUC.ACCESS_PROFILE_ID= ? ) ");
			strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strArrFields, strFind, SQLFormat.EnumSQLLogic.AND));
            // prefixWord narrows the list by the start of the description, as used for
            // alphabetical filtering.
            strSQL.Append(" AND ").Append(SQLFormat.Like("uc.description", prefixWord, false, true));
			strSQL.Append(" ORDER BY UC.DESCRIPTION ASC");

			return DataObjectRow.DataSource(strSQL.ToString(), lngAccessProfileId);
		}

		#endregion


	}
}
