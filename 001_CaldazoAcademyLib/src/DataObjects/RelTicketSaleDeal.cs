/*
 * Maps REL_TICKET_SALE_DEAL onto a DataObject; each row links a ticket_sale id to a deal id and
 * carries a description. The id-based constructor and SelectRow read one row by id. The static
 * Insert, Update and Delete forward to the inherited instance methods.
 */
using System;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Xml.Serialization;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject()]
	public class RelTicketSaleDeal : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		public RelTicketSaleDeal() : base("REL_TICKET_SALE_DEAL",null)
		{
		}	
	
		/// <summary>
		/// Chains to the parameterless constructor, so the table name is set before the id is
		/// formatted into the query and the row is loaded into this instance.
		/// </summary>
		public RelTicketSaleDeal(long lngID) : this()
		{	
			string strSql = string.Format("SELECT * FROM REL_TICKET_SALE_DEAL WHERE id={0}", lngID);
			this.SelectInternal(strSql);
		}
	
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

		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
		{
			return new RelTicketSaleDeal();
		}	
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
        /// Holds the id of a TICKET_SALE row. 0 is the default passed to DataConvert when reading
        /// it.
        /// </summary>
        public long TicketSaleId
        {
            get
            {
                return DataConvert.ToInt64(this["TICKET_SALE_id"],0);
            }
            set
            {
                this["TICKET_SALE_id"] = value;
            }
        }

        /// <summary>
        /// Holds the id of the linked deal, read with 0 as the DataConvert default.
        /// </summary>
        public long DealId
        {
            get
            {
                return DataConvert.ToInt64(this["deal_id"], 0);
            }
            set
            {
                this["deal_id"] = value;
            }
        }
        /// <summary>
        /// Looks up the current version of a row by the id of one read earlier. Rows[0] throws if
        /// no row matches.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSql = string.Format("SELECT * FROM REL_TICKET_SALE_DEAL WHERE id={0}", objOldDataRow["id"]);
            DataSet objDS = DataObjectRow.DataSource(strSql);            
            return objDS.Tables[0].Rows[0];
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelTicketSaleDeal Insert(RelTicketSaleDeal t)
        {
            return (RelTicketSaleDeal)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelTicketSaleDeal Update(RelTicketSaleDeal t)
        {
            return (RelTicketSaleDeal) t.Update();            
        }

        /// <summary>
        /// Apaga um objeto da base de dados
        /// </summary>
        /// <param name="t">Objeto a ser apagado</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelTicketSaleDeal t)
        {
            t.Delete();
        }
        public string Description
        {
            get
            {
                return DataConvert.ToString(this["description"],"");
            }
            set
            {
                this["description"] = value;
            }
        }
    }
}
