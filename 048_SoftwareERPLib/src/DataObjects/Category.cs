/*
 * Maps rows of the category table to Category objects through the base DataObject, which keeps
 * column values behind a string indexer that the ID and Name properties read and write. The typed
 * lookups load lists with a parameterized id query, and SelectByFind returns a DataSet of matching
 * names for display. The static Update, Insert and Delete methods forward to the instance
 * operations so that data-binding controls can call them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;


namespace SoftwareERP.Lib.DataObjects
{
	[DataObject]
    public class Category : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		#region Construtores -----------------------------------------------

		public Category() 
            : base("CATEGORY", null)
		{
		}
		
		public Category( long lngCategoryID ) 
			: this()
		{
			// Loads the row with the given id into this instance after this() has set up the base
			// for the table.
			SelectInternal("SELECT * FROM category WHERE id=?", new Object[]{lngCategoryID});
		
		}
		
		#endregion Construtores --------------------------------------------

		#region Propriedades -----------------------------------------------

		public  long ID
		{
			get { return System.Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		public   string Name
		{
            get
            {
                // Reads the value with ToString rather than Convert.ToString, so a DBNull name
                // comes back as an empty string.
                return (this["name"]).ToString();
            }

			set { this["name"] = value; }
		}

		#endregion Propriedades --------------------------------------------

		#region Métodos Sobrepostos ----------------------------------------
		
		/// <summary>
		/// Cria um novo objeto no qual sera clonado no New
		/// </summary>
		/// <returns></returns>
		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
		{
			// Gives the base class a blank Category whenever it needs a new instance of this type.
			return new Category();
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
				// ID is the only read-only field, and it is also the sole primary-key column
				// below.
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
		public static List<Category> SelectAll()
		{
			var strQuery = "select * from category";
			// The direct cast throws InvalidCastException if SelectInternal returns something
			// other than a List<Category>.
			var objRetorno = (List<Category>)new Category().SelectInternal(new List<Category>(), strQuery);
			return objRetorno;
		}
		
		/// <summary>
		/// Seleciona pelo codigo passado como parametro
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Category> SelectByID( long lngID )
		{
			var strQuery = "select * from category where id=?";
            // The as cast yields null instead of throwing on an unexpected result type; with a
            // unique id the list holds zero or one item.
            var objRetorno = new Category().SelectInternal(new List<Category>(), strQuery, new Object[] { lngID }) as List<Category>;
			return objRetorno;
		}

		/// <summary>
		/// Seleciona pelo codigo passado como parametro
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Category> SelectByObject(Object objCategory)
		{
			var strQuery = "select * from category where id=?";
            // Convert.ToInt64 accepts a boxed number or a numeric string; null becomes 0, and
            // non-numeric text throws before the query runs.
            var objRetorno = new Category().SelectInternal(new List<Category>(), strQuery, new Object[] { System.Convert.ToInt64(objCategory) }) as List<Category>;
			return objRetorno;
		}

		/// <summary>
		/// Busca no banco de dados o registro, a busca é feita no campo nome
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByFind(String strFindExpression)
		{
			string[] arrConditions = {
                                         "c.name"
                                     };
			
			// Returns only the name and id columns; rows match on name through SuperLike and are
			// sorted by name.
			var sql = "select c.name,c.id from category c where " 
									+ SQLFormat.SuperLike(arrConditions, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLValue.NotQuote );
			sql += " order by name ";
			return SoftwareErpDataObjectRow.DataSource(sql);
		}

		/// <summary>
		/// Atualiza o objeto no banco de dados
		/// </summary>
		/// <param name="objCategory"></param>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static void Update( Category objCategory ) 
		{
			// Forwards to the inherited instance Update; Insert and Delete below forward to their
			// instance methods in the same way.
			objCategory.Update();
		}

		/// <summary>
		/// Insere o objeto no banco de dados
		/// </summary>
		/// <param name="objCategory"></param>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static void Insert( Category objCategory ) 
		{
			objCategory.Insert();
		}

		/// <summary>
		/// Deleta o objeto no banco de dados
		/// </summary>
		/// <param name="objCategory"></param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete( Category objCategory ) 
		{
			objCategory.Delete();
		}
		#endregion Metodos Estaticos ---------------------------------------
	}
}
