/*
 * Maps the TICKET_SALE_GROUP table onto a DataObject. Each row holds a number, a date, an amount,
 * start and end ticket sale numbers, a file type and XML text. SelectToGridView, GetCount and
 * GetPagesCount build the same number filter from one search string, so the grid, the row count
 * and the page count describe the same set of groups. GetLastNumber and GetLastId read the highest
 * number and the highest id in the table. Static Insert, Update and Delete forward to the
 * inherited instance methods.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Xml.Serialization;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject()]
	public class TicketSaleGroup : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		public TicketSaleGroup() : base("TICKET_SALE_GROUP",null)
		{
		}	
	
		/// <summary>
		/// Chains to the parameterless constructor for the table name, then formats the id into the
		/// query and loads the matching row.
		/// </summary>
		public TicketSaleGroup(long lngID) : this()
		{	
			string strSql = string.Format("SELECT * FROM TICKET_SALE_GROUP WHERE id={0}", lngID);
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
			return new TicketSaleGroup();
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
        /// Fetches the current version of a group from the id of a row read earlier. If no row
        /// matches, Rows[0] throws.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSql = string.Format("SELECT * FROM ticket_sale_group WHERE id={0}", objOldDataRow["id"]);
            DataSet objDS = DataObjectRow.DataSource(strSql);            
            return objDS.Tables[0].Rows[0];
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static TicketSaleGroup Insert(TicketSaleGroup t)
        {
            return (TicketSaleGroup)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static TicketSaleGroup Update(TicketSaleGroup t)
        {
            return (TicketSaleGroup) t.Update();            
        }

        /// <summary>
        /// Apaga um objeto da base de dados
        /// </summary>
        /// <param name="t">Objeto a ser apagado</param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(TicketSaleGroup t)
        {
            t.Delete();
        }

        public static long GetLastNumber()
        {
            // Descending order puts the highest number in the first row, which the scalar read
            // returns. 0 is given to DataConvert as the default.
            object number = DataObjectRow.ExecuteScalar("select number from ticket_sale_group order by number desc");
            return DataConvert.ToInt64(number, 0);
        }
        public static long GetLastId()
        {
            // Works like GetLastNumber but on id, so it returns the highest id, which need not
            // belong to the group with the highest number.
            object id = DataObjectRow.ExecuteScalar("select id from ticket_sale_group order by id desc");
            return DataConvert.ToInt64(id, 0);            
        }
        public static DataSet SelectToGridView(string find)
        {
            StringBuilder strSql = new StringBuilder();
            string[] strFields = { "number" };
            // Only the columns the grid shows are selected, and groups are listed from the highest
            // number down.
            strSql.Append(" SELECT NUMBER,id, GROUP_DATE, start_ticket_sale_number, end_ticket_sale_number, amount");
            strSql.Append(" FROM ");
            strSql.Append(" TICKET_SALE_GROUP ");
            // The search string is matched against the number column through SuperLike, the same
            // call GetCount and GetPagesCount make.
            strSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            strSql.Append(" ORDER BY NUMBER DESC ");
            return DataObjectRow.DataSource(strSql.ToString());
        }

        /// <summary>
        /// Counts the groups that SelectToGridView would list for the same find value.
        /// </summary>
        public static int GetCount(string find)
        {

            StringBuilder strSql = new StringBuilder();
            string[] strFields = { "number" };
            strSql.Append(" SELECT count(id)");
            strSql.Append(" FROM ");
            strSql.Append(" TICKET_SALE_GROUP ");
            strSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            object count = DataObjectRow.ExecuteScalar(strSql.ToString());
            return Convert.ToInt32(count);
        }
        
        /// <summary>
        /// Repeats the count query of GetCount and passes the total, with rowsPerPage, to
        /// CalculatePagesCount. Unlike MultipleCashier.GetPagesCount, nothing here is cached, so
        /// each call queries the database.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find)
        {
            StringBuilder strSql = new StringBuilder();
            string[] strFields = { "number" };
            strSql.Append(" SELECT count(id)");
            strSql.Append(" FROM ");
            strSql.Append(" TICKET_SALE_GROUP ");
            strSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            int count = Convert.ToInt32(DataObjectRow.ExecuteScalar(strSql.ToString()));
            int result = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);
            return result;
        }

        /// <summary>
        /// Holds XML for the group as plain text; this class neither builds nor parses it.
        /// </summary>
        public string GroupXml
        {
            get
            {
                return DataConvert.ToString(this["group_xml"], "");
            }
            set
            {
                this["group_xml"] = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return DataConvert.ToDecimal(this["amount"]);
            }
            set
            {
                this["amount"] = value;
            }
        }

        /// <summary>
        /// The start and end numbers are returned next to the group number in SelectToGridView.
        /// Both are read with 0 as the DataConvert default.
        /// </summary>
        public long StartTicketSaleNumber
        {
            get
            {
                return DataConvert.ToInt64(this["start_ticket_sale_number"], 0);
            }
            set
            {
                this["start_ticket_sale_number"] = value;
            }
        }

        public long EndTicketSaleNumber
        {
            get
            {
                return DataConvert.ToInt64(this["end_ticket_sale_number"], 0);
            }
            set
            {
                this["end_ticket_sale_number"] = value;
            }
        }
        /// <summary>
        /// file_type is a short code with no named values in this class, read with 0 as the
        /// default.
        /// </summary>
        public short FileType
        {
            get
            {
                return DataConvert.ToInt16(this["file_type"], 0);
            }
            set
            {
                this["file_type"] = value;
            }
        }

        public DateTime GroupDate
        {
            get
            {
                return DataConvert.ToDateTime(this["group_date"]);
            }
            set
            {
                this["group_date"] = value;
            }
        }

        public long Number
        {
            get
            {
                return DataConvert.ToInt64(this["number"], 0);
            }
            set
            {
                this["number"] = value;
            }
        }
    }
}
