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
	 * Método que faz acesso à tabela "Rel_Product_Class".
     * 
     * Table to relation product vs product class
     * */
    [DataObjectAttribute()]
    public class RelProductClass : DataObject
    {
        /// <summary>
        /// Link table between a product and a product class.
        /// </summary>
        public RelProductClass() : base("Rel_Product_Class", null){}

        public RelProductClass(long lngID):this()
        {
            string strSQL = string.Format("SELECT * FROM Rel_Product_Class WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        public long ProductId
        {
            // Null product_id or product_class_id reads as 0.
            get { return DataConvert.ToInt64(this["product_id"], 0); }
            set { this["product_id"] = value; }
        }
        public long ProductClassId
        {
            get { return DataConvert.ToInt64(this["product_class_id"], 0); }
            set { this["product_class_id"] = value; }
        }
		/// <summary>
		/// Cria uma nova isntancia de RelProductClass
		/// </summary>
		/// <returns>Instancia de RelProductClass</returns>
		public override DataObject CreateNew()
		{
			return new RelProductClass();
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
        public static DataSet SelectToGridView(String strFind, long productId)
		{
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			string[] strFields = new string[]{ 
				"pc.description"
			};
			strSQL.Append("SELECT rpc.id,pc.description ");
			strSQL.Append("FROM ");
            // The product filter sits in the join condition, so this ? is the first placeholder
            // and binds productId; SuperLike must add none before it.
            strSQL.Append("Rel_Product_Class rpc \r\n                             inner join product_class pc on (rpc.product_id=? and rpc.product_class_id=pc.id) ");
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

            return DataObjectRow.DataSource(strSQL.ToString(), productId);
		}
		#endregion
		#region Static Methods



        public static List<RelProductClass> SelectByProductClass(long productClassId)
        {
            // Uses a bound parameter; returns every link for the given class.
            return SelectInternalList<RelProductClass>(null, "select * from rel_product_class where product_class_id=?", productClassId);   
        }


        /// <summary>
        /// Retorna um DataRow com os valores da tabela Rel_Product_Class 
        /// baseado no objOldDataRow recebido como parametro.
        /// </summary>
        /// <param name="objOldDataRow">Linha com os dados a serem consultados</param>
        /// <returns>Informações do tipo de entidade.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
		{
			#region SQL Statement
            // A missing or null id becomes 0, which then matches no row and makes the overload
            // throw.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["id"], 0));
			#endregion
		}

        public static DataRow SelectRow(long id)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT rpc.id,pc.description ");
            strSQL.Append("FROM ");
            // Returns only id and description, joined from product_class, not the full link row.
            strSQL.Append("Rel_Product_Class rpc \r\n                             inner join product_class pc on (rpc.id=? and rpc.product_class_id=pc.id) ");
            DataSet objDataSet = DataObjectRow.DataSource(strSQL.ToString(), id);
            // Throws when the id has no link or its class row is missing, since the inner join
            // then yields nothing.
            return objDataSet.Tables[0].Rows[0];
        }
        #endregion

		/// <summary>
		/// Realiza o insert na tabela.
		/// </summary>
		/// <param name="t">Objeto a ser inserido.</param>
		/// <returns>Retorna o objeto inserido.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static Caldazo.Academy.Lib.DataObjects.RelProductClass Insert(Caldazo.Academy.Lib.DataObjects.RelProductClass t)
		{
            return (RelProductClass)t.Insert();
		}

		/// <summary>
		/// Realiza o update na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser atualizado.</param>
		/// <returns>Retorna o objeto atualizado.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
        public static Caldazo.Academy.Lib.DataObjects.RelProductClass Update(Caldazo.Academy.Lib.DataObjects.RelProductClass t)
		{
            return (RelProductClass)t.Update();
		}

		/// <summary>
		/// Executa o delete na base de dados.
		/// </summary>
		/// <param name="t">objeto a ser deltado.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelProductClass t)
		{
			t.Delete();
		}

    }
}
