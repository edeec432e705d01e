using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data.SqlClient;

namespace Caldazo.Academy.Lib.DataObjects
{
    /*
	 * Método que faz acesso à tabela "Product_Class".
     * 
     * Tabela que armazena as classificações de categorias de produtos para a escola
     * */
    [DataObjectAttribute()]
    public class ProductClass : DataObject
    {
        /// <summary>
        /// Table of product categories for the school.
        /// </summary>
        public ProductClass() : base("Product_Class", null){}

        public ProductClass(long lngID):this()
        {
            string strSQL = string.Format("SELECT * FROM Product_Class WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        [DataObjectField(false)]
        public string Description
        {
            // A null description reads as an empty string.
            get { if (this["description"] == DBNull.Value) return ""; return this["description"].ToString(); }
            set { this["description"] = value; }
        }
		/// <summary>
		/// Cria uma nova isntancia de ProductClass
		/// </summary>
		/// <returns>Instancia de ProductClass</returns>
		public override DataObject CreateNew()
		{
			return new ProductClass();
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
				"description"
			};
			strSQL.Append("SELECT * ");
			strSQL.Append("FROM ");
            strSQL.Append("Product_Class  ");
            // Free-text search is over description only.
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

			return DataObjectRow.DataSource(strSQL.ToString());
		}
		#endregion
		#region Static Methods
        /// <summary>
        /// Retorna um DataRow com os valores da tabela Product_Class 
        /// baseado no objOldDataRow recebido como parametro.
        /// </summary>
        /// <param name="objOldDataRow">Linha com os dados a serem consultados</param>
        /// <returns>Informações do tipo de entidade.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
		{
			#region SQL Statement
            // A missing or null id becomes 0, which normally matches no row and makes the overload
            // throw.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["id"], 0));
			#endregion
		}

        public static DataRow SelectRow(long id)
        {
            string strSQL = string.Format("SELECT * FROM Product_Class WHERE id={0}", id);

            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            // Throws when no row matches the id.
            return objDataSet.Tables[0].Rows[0];
        }
        #endregion

		/// <summary>
		/// Realiza o insert na tabela.
		/// </summary>
		/// <param name="t">Objeto a ser inserido.</param>
		/// <returns>Retorna o objeto inserido.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static Caldazo.Academy.Lib.DataObjects.ProductClass Insert(Caldazo.Academy.Lib.DataObjects.ProductClass t)
		{
            return (ProductClass)t.Insert();
		}

		/// <summary>
		/// Realiza o update na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser atualizado.</param>
		/// <returns>Retorna o objeto atualizado.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
        public static Caldazo.Academy.Lib.DataObjects.ProductClass Update(Caldazo.Academy.Lib.DataObjects.ProductClass t)
		{
            return (ProductClass)t.Update();
		}

		/// <summary>
		/// Executa o delete na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser deltado.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ProductClass t)
		{
			t.Delete();
		}

		/// <summary>
		/// Retorna uma coleção com todos os registros da tabela.
		/// </summary>
		/// <returns>Lista de registros da tabela.</returns>
        public static List<Caldazo.Academy.Lib.DataObjects.ProductClass> SelectAll()
        {
            // No ORDER BY, so the list order is whatever the database returns.
            return SelectInternalList<ProductClass>(null, "select * from product_class");   
        }
    }
}
