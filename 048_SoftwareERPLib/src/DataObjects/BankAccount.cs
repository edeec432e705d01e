/*
 * Maps rows of the bank_account table to BankAccount objects through the base DataObject, whose
 * string indexer holds the column values that each typed property converts on read and stores on
 * write. The id constructor, SelectByID and SelectByObject all load rows with the same
 * parameterized id query. SelectAll and SelectByFind return raw DataSets for display. The static
 * Update, Insert and Delete wrappers forward to the inherited instance operations so that
 * data-binding controls can call them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
	/// <summary>
	/// The DataObject attribute and the DataObjectMethod attributes on the static methods let
	/// ComponentModel-aware data sources discover this class and its select, insert, update and
	/// delete methods.
	/// </summary>
	[DataObject]
    public class BankAccount : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		#region Construtores -----------------------------------------------

		public BankAccount() 
            : base("bank_account", null)
		{
		}
		
		/// <summary>
		/// Runs this() first so the base is set up for bank_account, then fills this same instance
		/// from the row whose id matches; the id binds to the single ? placeholder.
		/// </summary>
		public BankAccount( long lngBankAccountID ) 
			: this()
		{
			SelectInternal("SELECT * FROM bank_account WHERE id=?", new Object[]{lngBankAccountID});
		
		}
		
		#endregion Construtores --------------------------------------------

		#region Propriedades -----------------------------------------------

		public  long ID
		{
			get { return System.Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		public   string Description
		{
			get { return System.Convert.ToString(this["DESCRIPTION"]); }
			set { this["DESCRIPTION"] = value; }
		}

		public   long BankNumber
		{
			// The bank number is read as a long, while agency and account numbers are read as
			// strings, so leading zeros can survive only in those two.
			get { return System.Convert.ToInt64(this["bank_number"]); }
			set { this["bank_number"] = value; }
		}

		public   string AgencyNumber
		{
			get { return System.Convert.ToString(this["agency_number"]); }
			set { this["agency_number"] = value; }
		}

		public   string AccountNumber
		{
			get { return System.Convert.ToString(this["account_number"]); }
			set { this["account_number"] = value; }
		}

		#endregion Propriedades --------------------------------------------

		#region Métodos Sobrepostos ----------------------------------------
		/// <summary>
		/// Cria um novo objeto no qual sera clonado no New
		/// </summary>
		/// <returns></returns>
		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
		{
			// Gives the base class a blank BankAccount whenever it needs a new instance of this
			// concrete type.
			return new BankAccount();
		}


		/// <summary>
		/// 
		/// Campos apenas de leitura
		/// 
		/// </summary>
		protected override String[] ReadOnlyFields
		{
			get
			{
				// ID is the only read-only field, and it is also the single primary-key column
				// declared below.
				return new String[]{
											"ID",
											};
			}
		}


		/// <summary>
		/// 
		/// Campos da chave primaria
		/// 
		/// </summary>
		protected override String[] PrimaryKeyFields
		{
			get
			{
				return new String[]{
											"ID",
											};
			}
		}

		#endregion Metodos Sobrepostos -------------------------------------

		#region Metodos Estaticos ------------------------------------------


        /// <summary>
        /// Seleciona todos os registros
        /// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectAll()
		{
			string strQuery = "select * from bank_account";
			// Returns every row, unfiltered and unordered, as a DataSet rather than as typed
			// objects.
			DataSet tbGrade = SoftwareErpDataObjectRow.DataSource(strQuery);
			return tbGrade;

		}


		/// <summary>
		/// Seleciona pelo codigo passado como parametro
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<BankAccount> SelectByID( long lngID )
		{
			string strQuery = "select * from bank_account where id=?";
			// The as cast yields null instead of throwing if SelectInternal returns something
			// other than a List<BankAccount>; with a unique id the list holds zero or one item.
			List<BankAccount> objRetorno = new BankAccount().SelectInternal(new List<BankAccount>(), strQuery, new Object[]{lngID}  ) as List<BankAccount>;
			return objRetorno;

		}


		/// <summary>
		/// Seleciona pelo codigo passado como parametro
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<BankAccount> SelectByObject(Object objBankAccount)
		{
			string strQuery = "select * from bank_account where id=?";
			// Converts the argument to a long before querying, so a boxed number or a numeric
			// string both work; null becomes 0, and non-numeric text makes Convert.ToInt64 throw
			// before any query runs.
			List<BankAccount> objRetorno = new BankAccount().SelectInternal(new List<BankAccount>(), strQuery, new Object[]{System.Convert.ToInt64(objBankAccount)}  ) as List<BankAccount>;
			return objRetorno;

		}

		/// <summary>
		/// Busca no banco de dados o registro, a busca é feita no campo descrição
		/// </summary>
		/// <param name="strFindExpression"></param>
		/// <returns></returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByFind(String strFindExpression)
		{

		
			string[] arrConditions = {
                                         "ba.description"
                                     };
			
			// SuperLike builds the condition from the description column and the find expression,
			// and the result is sorted by description.
			string sql = "select * from bank_account ba where " 
									+ SQLFormat.SuperLike(arrConditions, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLValue.NotQuote );
			sql += " order by description ";
			return SoftwareErpDataObjectRow.DataSource(sql);

		}

		/// <summary>
		/// Atualiza o objeto no banco de dados
		/// </summary>
		/// <param name="objBankAccount"></param>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static void Update( BankAccount objBankAccount ) 
		{
			// Forwards to the inherited instance Update; Insert and Delete below do the same for
			// their operations.
			objBankAccount.Update();
		}


		/// <summary>
		/// Insere o objeto no banco de dados
		/// </summary>
		/// <param name="objBankAccount"></param>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static void Insert( BankAccount objBankAccount ) 
		{
			objBankAccount.Insert();
		}


		/// <summary>
		/// Deleta o objeto no banco de dados
		/// </summary>
		/// <param name="objBankAccount"></param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete( BankAccount objBankAccount ) 
		{
			objBankAccount.Delete();
		}




		#endregion Metodos Estaticos ---------------------------------------
	}
}
