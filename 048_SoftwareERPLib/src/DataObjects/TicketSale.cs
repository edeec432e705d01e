/*
 * Maps ticket_sale rows to a typed object that carries numbering (serial and number), company,
 * customer, purchase, status, totals, XML data and notification state. Lookups load a single row
 * by id, purchase, serial with number, or highest number; list queries filter by status, date
 * range or company; a find query joins customers and returns a DataSet. Getters differ in how they
 * treat NULL: some go through DataConvert with a fallback, while others use Convert and throw on
 * DBNull. ChangeCustomerID moves every ticket from one customer to another with a single UPDATE.
 * Insert and Update pass the call to the base instance methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// DataObject(true) exposes the static methods tagged with DataObjectMethodAttribute to
    /// data-source tools.
    /// </summary>
    [DataObject(true)]
    public class TicketSale : DataObject
    {
        public TicketSale()
            : base("ticket_sale")
        {
        }

        public TicketSale(long lngTicketSaleID)
            : this()
        {
            // Loads the row with this id into the new instance.
            SelectInternal("SELECT * FROM ticket_sale WHERE id=?", lngTicketSaleID);
        }

        public long ID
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

        public string XmlPath
        {
            get
            {
                return this["xml_path"].ToString();
            }
            set
            {
                this["xml_path"] = value;
            }
        }

        public long CompanyID
        {
            get
            {
                // Convert.ToInt64 throws InvalidCastException on DBNull, so company_id must be
                // filled before this getter is read; PurchaseID, Number, TicketSaleType and Serial
                // follow the same rule.
                return Convert.ToInt64(this["company_id"]);
            }
            set
            {
                this["company_id"] = value;
            }
        }

        public long CustomerID
        {
            get
            {
                // customer_id goes through DataConvert with 0 as the fallback, unlike CompanyID,
                // so a ticket with no customer still reads without throwing.
                return DataConvert.ToInt64(this["customer_id"], 0);
            }
            set
            {
                this["customer_id"] = value;
            }
        }

        public long PurchaseID
        {
            get
            {
                return Convert.ToInt64(this["purchase_id"]);
            }
            set
            {
                this["purchase_id"] = value;
            }
        }

        public long Number
        {
            get
            {
                return Convert.ToInt64(this["number"]);
            }
            set
            {
                this["number"] = value;
            }
        }

        public DateTime TicketSaleDate
        {
            get
            {
                // When DataConvert yields DateTime.MinValue, the getter returns today's date at
                // midnight, so an unsaved or NULL date shows as today without being written back.
                DateTime dt = DataConvert.ToDateTime(this["ticket_sale_date"]);
                if (dt == DateTime.MinValue)
                    dt = DateTime.Now.Date;

                return dt;
            }
            set
            {
                this["ticket_sale_date"] = value;
            }
        }

        public int Status
        {
            get
            {
                // Status falls back to 0 through DataConvert.
                return DataConvert.ToInt32(this["status"], 0);
            }
            set
            {
                this["status"] = value;
            }
        }

        public int TicketSaleType
        {
            get
            {
                return Convert.ToInt32(this["ticket_sale_type"]);
            }
            set
            {
                this["ticket_sale_type"] = value;
            }
        }

        public int Serial
        {
            get
            {
                return Convert.ToInt32(this["serial"]);
            }
            set
            {
                this["serial"] = value;
            }
        }

        public decimal TotalValue
        {
            get
            {
                return DataConvert.ToDecimal(this["total_value"]);
            }
            set { this["total_value"] = value; }
        }


        public override DataObject CreateNew()
        {
            return new TicketSale();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        public int Tries
        {
            get
            {
                // Tries falls back to 0, and XmlData below falls back to "".
                return DataConvert.ToInt32(this["tries"], 0);
            }
            set
            {
                this["tries"] = value;
            }
        }

        public string XmlData
        {
            get
            {
                return DataConvert.ToString(this["xml_data"], "");
            }
            set
            {
                this["xml_data"] = value;
            }
        }

        #region DataSelect
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectAll(bool blnWithAll)
        {
            DataSet dts = SoftwareErpDataObjectRow.DataSource("select * from ticket_sale order by name");

            // With blnWithAll set, a row with id -1 and name "Todas" goes in at index 0 of the
            // returned DataSet only.
            if (blnWithAll)
            {
                DataRow rw = dts.Tables[0].NewRow();

                rw["id"] = -1;
                rw["name"] = "Todas";
                dts.Tables[0].Rows.InsertAt(rw, 0);
            }

            return dts;
        }
        #endregion

        #region Select
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<TicketSale> SelectByID(long lngID)
        {


            string sqlexp = "select * from ticket_sale where id=?";

            return new TicketSale().SelectInternal(new List<TicketSale>(), sqlexp, new object[1] { lngID }) as List<TicketSale>;

        }



        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<TicketSale> SelectByObject(object objTicketSale)
        {

            string sqlexp = "select * from ticket_sale where id=?";

            // Convert.ToInt64 maps null to 0 and throws FormatException on a non-numeric string.
            return new TicketSale().SelectInternal(new List<TicketSale>(), sqlexp, Convert.ToInt64(objTicketSale)) as List<TicketSale>;

        }
        #endregion


        #region BaseMethodResources
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<TicketSale> SelectAll()
        {

            // Lists only the tickets that no zipcode_interval row references through
            // ticket_sale_id.
            string sqlexp = "select * from ticket_sale where id not in (select z.ticket_sale_id from zipcode_interval z)";

            return new TicketSale().SelectInternal(new List<TicketSale>(), sqlexp) as List<TicketSale>;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static void Update(TicketSale objTicketSale)
        {
            objTicketSale.Update();
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static void Insert(TicketSale objTicketSale)
        {

            objTicketSale.Insert();
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(TicketSale objTicketSale)
        {
        }
        #endregion

        public static TicketSale SelectLast(int intSerial, long lngCompanyID)
        {
            TicketSale objTicket = new TicketSale();
            // Rows are sorted by number, highest first, so the highest-numbered ticket for this
            // serial and company comes first. The instance is returned even when nothing matches.
            objTicket.SelectInternal("SELECT * FROM ticket_sale where serial=? and company_id=? order by number desc ", intSerial, lngCompanyID);
            return objTicket;
        }

        public static TicketSale SelectByPurchaseID(long lngPurchaseID)
        {
            TicketSale objTicket = new TicketSale();
            // Returns the new instance whether or not a ticket has this purchase_id.
            objTicket.SelectInternal("SELECT * FROM ticket_sale where purchase_id=?  ", lngPurchaseID);
            return objTicket;
        }

        public static List<TicketSale> SelectTicketSaleByStatus(int status) {

            // Status 4 always qualifies alongside the requested status. customer_notified <> 1
            // also leaves out rows where it is NULL, because a comparison with NULL is not true in
            // SQL. Only tickets dated on or after a fixed cutoff are read.
            string sqlexp = "SELECT * FROM ticket_sale where (status=? or status = 4 ) and  customer_notified <> 1 and  ticket_sale_date>= ? ";

            return new TicketSale().SelectInternal(new List<TicketSale>(), sqlexp, new object[] { status, new DateTime(2016,1,1) }) as List<TicketSale>;
 
        }


        public static List<TicketSale> SelectTicketSaleToCustomerNotify() {

            string sqlexp = "SELECT * FROM ticket_sale where status=? and ticket_sale_date>= ? and customer_notified = ?";

            // The array fills the three placeholders in order: status 104, the same fixed cutoff,
            // and customer_notified 0.
            return new TicketSale().SelectInternal(new List<TicketSale>(), sqlexp, new object[] { 104, new DateTime(2016, 1, 1),0 }) as List<TicketSale>;
 
        }

        


        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression, int intStatus, long lngCompanyID)
        {
            string[] strFields = new string[]{  "c.id"
                                                ,"t.id"
                                                ,"t.number"
                                                ,"t.serial"
                                                ,"c.name"
                                                ,"c.document"
                                                ,"c.email"
                                                ,"c.state"
                                                ,"c.city"
                                                ,"c.telephone"
                                                ,"t.ticket_sale_date"};

            // The inner join leaves out tickets whose customer_id matches no customer. Customer
            // name, city and state come back under the aliases CustomerName, CustomerCity and
            // CustomerState.
            string strSql = @" select t.*, c.name as CustomerName,c.city as CustomerCity,c.state as CustomerState
                               from ticket_sale t inner join customer c on(c.id = t.customer_id) 
                                              
                               where " + SQLFormat.SuperLike(strFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);

            // A negative status such as -1 adds no status filter, and a company id of 0 or less
            // adds no company filter; both values are ints formatted straight into the text.
            if (intStatus >= 0)
                strSql += string.Format("   AND t.status={0}",intStatus);

            if (lngCompanyID > 0)
                strSql += string.Format("   AND t.company_id={0}",lngCompanyID);

            // Sorted by newest id first.
            strSql += " order by t.id desc ";
            return SoftwareErpDataObjectRow.DataSource(strSql);
        }

        public static TicketSale SelectByNumber(int intSerie, long lngNumber, long lngCompanyID)
        {
            TicketSale objTicket = new TicketSale();
            // intSerie fills the serial placeholder. The three values bind in the order serial,
            // number, company.
            objTicket.SelectInternal("SELECT * FROM ticket_sale where serial=? and number=?  and company_id =? ", intSerie, lngNumber, lngCompanyID);
            return objTicket;
        }

        public static void ChangeCustomerID(long lngOldCustomerID, long lngNewCustomerID)
        {
            // The new id is passed first because the SET placeholder comes before the WHERE
            // placeholder.
            string strSQL = "Update ticket_sale set customer_id =? where customer_id=?";
            ExecuteNonQuery(strSQL, lngNewCustomerID, lngOldCustomerID);
        }

        public static List<TicketSale> SelectByDate(DateTime startDate, DateTime endDate, short lngNewCustomerID) 
        {
            // Parameters are collected in placeholder order: start date, end bound, then an
            // optional company id.
            IList<object> list = new List<object>();

            string strSQL = @"SELECT * from ticket_sale where ticket_sale_date >=? and ticket_sale_date <?   ";
            list.Add(startDate);
            // The upper bound becomes midnight after endDate, e.g. an endDate of 10 March gives 11
            // March 00:00. Because the test is <, an invoice dated exactly at that midnight is
            // left out.
            list.Add(endDate.Date.AddDays(1));

            // The short argument filters on company_id when it is positive; it is added to the
            // list after the two dates so it fills the third placeholder.
            if (lngNewCustomerID > 0)
            {
                strSQL += " and company_id = ?" ;
                list.Add(lngNewCustomerID);
            }

            strSQL += " order by number desc ";



            // The query already holds every parameter, so the array is passed as-is to the static
            // SelectInternalList.
            return DataObject.SelectInternalList<TicketSale>(null, strSQL, list.ToArray());
        }

        public string XmlReceiveProtocol
        {
            get
            {
                // A NULL protocol reads as "".
                return DataConvert.ToString(this["xml_receive_protocol"], "");
            }
            set
            {
                this["xml_receive_protocol"] = value;
            }
        }

        public int CustomerNotified
        {
            // DataConvert.ToInt16 falls back to 0, and its short result widens to int. This is the
            // column that the two notification queries compare with 0 and 1.
            get { return DataConvert.ToInt16(this["CUSTOMER_NOTIFIED"], 0); }
            set { this["CUSTOMER_NOTIFIED"] = value; }
        }

        public string Error
        {
            get
            {
                // A NULL error reads as "".
                return DataConvert.ToString(this["error"], "");
            }
            set
            {
                this["error"] = value;
            }
        }

    }
}
