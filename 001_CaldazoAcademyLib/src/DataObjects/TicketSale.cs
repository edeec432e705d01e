/*
 * Maps the TICKET_SALE table onto a DataObject. Each row carries a group id, a person id, an
 * amount, a serial, a type code, a number, a date and a deal id. SelectByGroup returns the sales
 * of one ticket_sale_group, and GetLastNumber reads the highest sale number stored. Static Insert,
 * Update and Delete forward to the inherited instance methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Xml.Serialization;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject()]
	public class TicketSale : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		public TicketSale() : base("TICKET_SALE",null)
		{
		}	
	
		/// <summary>
		/// Chains to the parameterless constructor for the table name, then formats the id into the
		/// query and loads the row into this instance.
		/// </summary>
		public TicketSale(long lngID) : this()
		{	
			string strSql = string.Format("SELECT * FROM TICKET_SALE WHERE id={0}", lngID);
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
			return new TicketSale();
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
        /// Refers to the id of a TICKET_SALE_GROUP row; SelectByGroup filters on this column.
        /// </summary>
        public long TicketSaleGroupId
        {
            get
            {
                return DataConvert.ToInt64(this["ticket_sale_group_id"], 0);
            }
            set
            {
                this["ticket_sale_group_id"] = value;
            }
        }

        public long PersonId
        {
            get
            {
                return DataConvert.ToInt64(this["person_id"], 0);
            }
            set
            {
                this["person_id"] = value;
            }
        }

        public decimal Amount
        {
            get
            {
                // Unlike the other numeric properties here, no default value is passed to
                // DataConvert.
                return DataConvert.ToDecimal(this["amount"]);
            }
            set
            {
                this["amount"] = value;
            }
        }

        public string Serial
        {
            get
            {
                return DataConvert.ToString(this["SERIAL"], "");
            }
            set
            {
                this["SERIAL"] = value;
            }
        }

        /// <summary>
        /// An integer code with no named values in this class, read with 0 as the DataConvert
        /// default.
        /// </summary>
        public int TicketSaleType
        {
            get
            {
                return DataConvert.ToInt32(this["TICKET_SALE_TYPE"], 0);
            }
            set
            {
                this["TICKET_SALE_TYPE"] = value;
            }
        }

        public long Number
        {
            get
            {
                return DataConvert.ToInt64(this["number"],0);
            }
            set
            {
                this["number"] = value;
            }
        }

        /// <summary>
        /// Fetches the current version of a row by the id of one read earlier. If no row matches,
        /// Rows[0] throws.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSql = string.Format("SELECT * FROM TICKET_SALE WHERE id={0}", objOldDataRow["id"]);
            DataSet objDS = DataObjectRow.DataSource(strSql);            
            return objDS.Tables[0].Rows[0];
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static TicketSale Insert(TicketSale t)
        {
            return (TicketSale)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static TicketSale Update(TicketSale t)
        {
            return (TicketSale) t.Update();            
        }

        /// <summary>
        /// Apaga um objeto da base de dados
        /// </summary>
        /// <param name="t">Objeto a ser apagado</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(TicketSale t)
        {
            t.Delete();
        }

        public static long GetLastNumber()
        {
            // Sorting descending puts the highest number in the first row, which is the value the
            // scalar read returns. 0 is given to DataConvert as the default.
            object number =  DataObjectRow.ExecuteScalar("select number from ticket_sale order by number desc");
            return DataConvert.ToInt64(number, 0);
        }
        public static List<TicketSale> SelectByGroup(long ticketSaleGroupId)
        {
            string strSql = "select * from ticket_sale where ticket_sale_group_id=?";            
            // The group id is bound to the ? placeholder, and each matching row becomes a
            // TicketSale.
            return SelectInternalList<TicketSale>(null, strSql, new object[] { ticketSaleGroupId });
        }
        public DateTime TicketSaleDate 
        {
            get
            {
                return DataConvert.ToDateTime(this["ticket_sale_date"]);
            }
            set
            {
                this["ticket_sale_date"] = value;
            }
        }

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
    }
}
