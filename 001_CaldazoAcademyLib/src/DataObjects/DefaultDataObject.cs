using System;
using System.Data;
using System.ComponentModel;
using System.Data.Common;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
	/// <summary>
	/// Classe desenvolvida para utilização de objetos do tipo Default.
	/// </summary>
	[DataObject()]
	public class DefaultDataObject : DataObject
	{
        /// <summary>
        /// Template row object for DEFAULT_DATA_OBJECT, with only an Id and a Name.
        /// </summary>
        public DefaultDataObject() : base("DEFAULT_DATA_OBJECT", null) { }

		public DefaultDataObject(long lngID) : this()
		{
			string strSql = string.Format("SELECT * FROM DEFAULT_DATA_OBJECT WHERE id={0}", lngID);
			this.SelectInternal(strSql);
		}
		public override DataObject CreateNew()
		{
			return new DefaultDataObject();
		}
		
		#region Propriedades
		protected override string[] ReadOnlyFields
		{
			get
			{
				return  new string[] {"ID"};
			}
		}
		
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[] {"ID"};
			}
		}

		/// <summary>
		/// Retorna ou altera o código.
		/// </summary>
		[DataObjectField(true)]
		public long Id
		{	
			get
			{
				return Convert.ToInt64(this["ID"]);
			}
			set
			{
				this["ID"] = value;
			}
		}
		/// <summary>
		/// Retorna ou altera o nome.
		/// </summary>
		[DataObjectField(false)]
		public string Name
		{	
			get
			{
				// A null NAME reads as an empty string.
				if (this["NAME"] == DBNull.Value)
					return "";
					
				return this["NAME"].ToString();
			}
			set
			{
				this["NAME"] = value;
			}
		}
		#endregion
		

		/// <summary>
		/// Pesquisa os objetos pelo nome
		/// </summary>
		/// <param name="strFind">Expressão a ser encontrada</param>
		/// <returns>Retorna um DataSet com os resultados da pesquisa para exibição/manipulação posterior</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			StringBuilder strSQL = new StringBuilder();
		
			string[] strFields = {"NAME"};
			strSQL.Append("SELECT acc.* ");
			strSQL.Append("FROM ");
			strSQL.Append("DEFAULT_DATA_OBJECT acc ");
			// The filter matches on NAME only, and no ORDER BY is given, so row order is up to the
			// database.
			strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
			return DataObjectRow.DataSource(strSQL.ToString());
		}
		/// <summary>
		/// Retorna o DataRow atual do objeto a partir do DataRow anterior
		/// </summary>
		/// <param name="objOldDataRow">DataRow anterior do objeto</param>
		/// <returns>Retorna um DataRow do objeto</returns>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			string strSql = string.Format("SELECT * FROM DEFAULT_DATA_OBJECT WHERE id={0}", objOldDataRow["id"]);
			DataSet objDS = DataObjectRow.DataSource(strSql);
			
			// Rows[0] throws when the row no longer exists.
			return objDS.Tables[0].Rows[0];
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static DefaultDataObject Insert(DefaultDataObject t)
		{
			return (DefaultDataObject)t.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static DefaultDataObject Update(DefaultDataObject t)
		{
			return (DefaultDataObject) t.Update();			
		}

		/// <summary>
		/// Apaga um objeto da base de dados
		/// </summary>
		/// <param name="t">Objeto a ser apagado</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(DefaultDataObject t)
		{
			t.Delete();
		}
	}
}
