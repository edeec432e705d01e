using System;
using System.Data;
using System.Collections.Generic ;
using System.Web;
using System.ComponentModel ;
using Bridevan.Biblioteca.DatabaseLib.DataObject ;


namespace SoftwareERP.Lib.DataObjects
{
	/// <summary>
	/// Classe que representa a tabela paymant_type na base de dados.
	/// </summary>
	[DataObject()]
	public class PaymentType : DataObject
	{
	
		
		#region Construtores
	
		/// <summary>
		/// construtor padrão
		/// </summary>
		public PaymentType()
			:base("PAYMANT_TYPE")
		{
		}
		
		/// <summary>
		/// construtor parametrizado
		/// </summary>
		/// <param name="lngPaymentType">Identificador do registro na base de dados</param>
		public PaymentType(long lngPaymentType):
			this()
		{
			// The identifier is passed as a query parameter. If no row matches, the object stays
			// unloaded.
			this.SelectInternal("select * from paymant_type where id=?", lngPaymentType);
		}
		#endregion
	
		#region Propriedades
	
		/// <summary>
		/// Propriedade que armazena ou retorna os dados para/da coluna ID (REFERÊNCIA)
		/// </summary>
		public long ID
		{
			get
			{
				return Convert.ToInt64(this["ID"]);
			}
			set
			{
				this["ID"] = value ;
			}
		}

		
		/// <summary>
		/// Propriedade que armazena ou retorna os dados para/da coluna DESCRIPTION (REFERÊNCIA)
		/// </summary>
		public string Description
		{
			get
			{
				return Convert.ToString(this["DESCRIPTION"]);
			}
			set
			{
				this["DESCRIPTION"] = value ;
			}
		}
		
		/// <summary>
		/// Propriedade que armazena ou retorna os dados para/da coluna STRING_CONFIG (REFERÊNCIA)
		/// </summary>
		public string StringConfig
		{
			get
			{
				return Convert.ToString(this["STRING_CONFIG"]);
			}
			set
			{
				this["STRING_CONFIG"] = value ;
			}
		}		
		
		
		/// <summary>
		/// Propriedade que armazena ou retorna os dados para/da coluna DEADLINE (REFERÊNCIA)
		/// </summary>
		public Int32 Deadline
		{
			get
			{
				// A NULL deadline reads as 0 days, so callers cannot tell an unset term from a
				// term of zero days.
				if ( this["DEADLINE"] == System.DBNull.Value )
				{
					return 0;
				}
		
				return Convert.ToInt32(this["DEADLINE"]);
			}
			set
			{
				this["DEADLINE"] = value ;
			}
		}
		
		

		/// <summary>
		/// Propriedade que armazena ou retorna os dados para/da coluna URL_LOGO (REFERÊNCIA)
		/// </summary>
		public string UrlLogo
		{
			get
			{
				return Convert.ToString(this["URL_LOGO"]);
			}
			set
			{
				this["URL_LOGO"] = value ;
			}
		}

		/// <summary>
		/// Propriedade que armazena ou retorna os dados para/da coluna bank_account_id (REFERÊNCIA)
		/// </summary>
		public long BankAccountID
		{
			get
			{
				// Unlike DEADLINE, there is no DBNull check here. A NULL bank_account_id makes
				// Convert.ToInt64 throw InvalidCastException.
				return Convert.ToInt64(this["bank_account_id"]);
			}
			set
			{
				this["bank_account_id"] = value ;
			}
		}
	
		#endregion

		#region Métodos

		/// <summary>
		///Responsável por criar um novo DataObject 
		/// </summary>
		public override DataObject CreateNew ()
		{
			// Gives the base class a fresh instance of this type to fill for each row that
			// SelectInternal loads.
			return new PaymentType ();
		}

		/// <summary>
		/// Propriedade que armazena os campos que são somente leitura da atual classe.
		/// </summary>
		protected override string[] ReadOnlyFields
		{
			get
			{
				// ID is read-only, so it is never written back on insert or update. The database
				// is expected to generate it.
				return new string[]
				{
       
         "ID"
				}; 
			}
		}
		
		
		/// <summary>
		/// Propriedade que armazena a chave primária da tabela.
		/// </summary>
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[]
				{
         "ID"
				};
			}
		}

		/// <summary>
		/// Método responsável por retornar um data set com todos os registros da tabela.
		/// </summary>
		/// <returns>DataSet</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectAll()
		{
			DataSet objDataSet = SoftwareErpDataObjectRow.DataSource("select * from paymant_type");
			return objDataSet;
		}
		
		
		
		
		
		/// <summary>
		/// Método responsável por retornar uma lista com os dados de um registro da tabela.
		/// </summary>
		/// <returns>List de PaymentType</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<PaymentType> SelectByID(long lngID)
		{
			String strSelectCommand = "select * from paymant_type where id=?";
			// Returns a list instead of a single object. The list is empty when the identifier
			// does not exist and holds at most one row, since ID is the primary key.
			return new PaymentType ().SelectInternal(new List<PaymentType>(), strSelectCommand,  lngID) as List<PaymentType>;
		}
		/// <summary>
		/// Método responsável por retornar uma lista com os dados de um registro da tabela.
		/// </summary>
		/// <returns>List de PaymentType</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<PaymentType> SelectByObject(object objPaymentType)
		{
			String strSelectCommand = "select * from paymant_type where id=?";
			// The key arrives as an object so a data-bound control can pass its key value. Values
			// that cannot be converted to long throw before the query runs.
			return new PaymentType ().SelectInternal(new List<PaymentType>(), strSelectCommand,  Convert.ToInt64(objPaymentType)) as List<PaymentType>;
		}
		
		

		/// <summary>
		/// Método responsável por retornar um Data Set com as informações da consulta.
		/// </summary>
		/// <returns>DataSet</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByFind(String strFindExpression)
		{
		// Only the description column is searched. The expression is split into terms, the terms
		// are joined with AND, and each term is matched against the fields, which are joined with
		// OR.
		String[] strFields = {
		"p.description" };
			string strCommand = "select * from paymant_type p" +
			" where " + SQLFormat.SuperLike(strFields, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND)  ;

				strCommand += " order by description " ;
			

			return SoftwareErpDataObjectRow.DataSource(strCommand);
		}

		/// <summary>
		/// Método responsável por atualizar as informações na tabela paymant_type
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static void Update(PaymentType objPaymentType)
		{
			// The static wrappers for update, insert and delete exist so an ObjectDataSource can
			// call the instance methods through the DataObjectMethod attributes.
			objPaymentType.Update();
		}

		/// <summary>
		/// Método responsável por inserir informações na tabela paymant_type
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static void Insert(PaymentType objPaymentType)
		{
			objPaymentType.Insert();
		}

		/// <summary>
		/// Método responsável por excluir informações da tabela paymant_type
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(PaymentType objPaymentType)
		{
			objPaymentType.Delete();
		}
		
		#endregion
		
		#region Metodos Especializados

		/// <summary>
		/// Finds payment methods whose STRING_CONFIG matches both the bank-slip type and the given
		/// company, because the search terms are joined with AND. For company 7 the search text is
		/// "type=BankDocument CompanyID=7". The result can be empty, or can hold more than one row.
		/// </summary>
		public static List<PaymentType> SelectBankDocument(long lngCompanyID)
		{
			string strCommand = @"select * from paymant_type pt
                              where  ( " + SQLFormat.SuperLike("pt.string_config", string.Format("type=BankDocument CompanyID={0}", lngCompanyID), SQLFormat.EnumSQLLogic.AND) + " )";

			return new PaymentType().SelectInternal(new List<PaymentType>(), strCommand) as List<PaymentType>;
		}

		#endregion
	}
}
