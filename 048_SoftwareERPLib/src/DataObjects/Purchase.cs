/*
 * Maps one row of the purchase table to typed properties and offers static queries, bulk updates
 * and reports over purchases. The instance properties read and write named columns through the
 * inherited indexer. Most getters turn DBNull into 0, false or DateTime.MinValue, and the nullable
 * date setters turn DateTime.MinValue back into DBNull. The static methods build SQL text and
 * collect positional ? values in a list whose order must follow the order the placeholders appear
 * in the text. Most list and report queries check the shared static
 * SoftwareErpDataObject.ProfileID and, when it is above zero, join rel_profile_company so that
 * only purchases of companies linked to that profile are returned.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;


namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute here and the DataObjectMethod attributes on the static methods mark
    /// the class and its select, insert, update and delete methods for data-source binding tools
    /// from System.ComponentModel. Instances are filled through SelectInternal, and the report
    /// methods return DataSets whose first table may get extra computed columns and a trailing row
    /// labelled Total.
    /// </summary>
    [DataObject]
    public class Purchase :  Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
       public Purchase() : base("PURCHASE", null) 
       {

       }
       
        /// <summary>
        /// Construtor que carrega os dados da compra baseado
        /// na chave primária.
        /// </summary>
       /// <param name="lngID"></param>
       public Purchase(long lngID) : this()
       {
           // Fills this new instance from the row whose id equals lngID, with the single ? bound
           // to lngID. No profile filter applies here, so the row loads whatever ProfileID is set
           // to.
           SelectInternal("SELECT * FROM purchase WHERE id = ?", lngID);         
       }

        /// <summary>
        /// Obtém o Identificador da Compra
        /// </summary>
        public long ID
        {
            // There is no DBNull check here, unlike most getters in this class, so Convert.ToInt64
            // throws InvalidCastException if the column holds DBNull.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }


        /// <summary>
        /// Seleciona pelo fornecedor, apenas para as compras com data maior que a data passada.
        /// </summary>
        /// <param name="vendorId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static List<Purchase> SelectByVendor(int vendorId,DateTime dateTime)
        {
            // The three values bind in order to vendor_id, purchase_date and status. Only
            // purchases dated strictly after dateTime and still awaiting payment are returned. No
            // profile join is added, so the result ignores ProfileID.
            return SelectInternalList<Purchase>(null, "select * from purchase where vendor_id=? and purchase_date > ?  and status=?",vendorId,dateTime,(int)Constants.EnumPurchaseStatus.AGUARDANDO_PAGAMENTO);
            
        }
        
        /// <summary>
        /// The getter returns 0 when tracker_ID is DBNull, so a caller cannot tell a stored 0 from
        /// a missing value. The setter writes the long as given and never writes DBNull.
        /// </summary>
        public long TrackerID
        {
            get {
                // This comparison is a reference check against the DBNull singleton, which is how
                // the indexer is expected to report a SQL null here.
                if (this["tracker_ID"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt64(this["tracker_ID"]);
            
            }
            set { this["tracker_ID"] = value; }
        }


        /// <summary>
        /// Identificador da compra no banco de dados de viagens antigo
        /// </summary>
        public long OldPurchaseID
        {
            get {
                // A DBNull old id reads as 0. SelectByOldPurchaseID looks purchases up by this
                // same column.
                if (this["OLD_PURCHASE_ID"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt64(this["OLD_PURCHASE_ID"]); 
            }
            set { this["OLD_PURCHASE_ID"] = value; }
        }


        /// <summary>
        /// Obtém/Define a etapa da compra
        /// </summary>
        public int Step
        {
            get {
                // A null step reads as 0, and any stored value goes through Convert.ToInt32, so a
                // step that does not fit in an int throws OverflowException.
                if (this["step"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt32(this["step"]);
            }
            set { this["step"] = value; }
        }


        /// <summary>
        /// Obtém/Define o valor do campo COMPANY_ID
        /// </summary>
        public long CompanyID
        {
            // A null company reads as 0. Report methods that take a company id treat -1, not 0, as
            // "all companies", so 0 from here is never passed on as that marker.
            get {
                if (this["COMPANY_ID"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt64(this["COMPANY_ID"]);
            
            }
            set { this["COMPANY_ID"] = value; }
        }

        /// <summary>
        /// Obtém/Define o valor do data da emissão da compra
        /// </summary>
        public DateTime PurchaseDate
        {
            // There is no DBNull guard, so reading a purchase whose purchase_date is null throws
            // InvalidCastException from Convert.ToDateTime.
            get { return Convert.ToDateTime(this["purchase_date"]); }
            set { this["purchase_date"] = value; }
        }

        /// <summary>
        /// Obtém/Define o id do cliente
        /// </summary>
        public long CustomerID
        {
            get {
                // A null customer reads as 0. SelectByFindWithoutCustomer and
                // SelectPurchasesWithoutCustomer treat customer_id <= 0 or null as "no customer",
                // so both cases fall into the same set this getter reports as 0.
                if (this["customer_id"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt64(this["customer_id"]); 
            }
            set { this["customer_id"] = value; }
        }


        /// <summary>
        /// Obtém/Define a data do pagamento
        /// </summary>
        public DateTime PaymentDate
        {
            get {
                // The column name paymant_date is used exactly as in the SQL of the report methods
                // below. Those reports filter on its month and year, so a null payment date keeps
                // a purchase out of every paid-in-period report.
                if (this["paymant_date"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["paymant_date"]);
            }
            set
            {
                // DateTime.MinValue acts as the in-memory marker for "no date". Writing it stores
                // DBNull, so the getter returns MinValue again and the round trip holds.
                if (value == DateTime.MinValue)
                {
                    this["paymant_date"] = DBNull.Value;
                }
                else
                {
                    this["paymant_date"] = value; 
                }
            }
        }

        /// <summary>
        /// Obtém/Define a data da notificação que a compra
        /// esta aguardando pagamento
        /// </summary>
        public DateTime NotifiedWatingPaymentDate
        {
            get
            {
                // The getter follows the same convention as PaymentDate: a stored null comes back
                // as DateTime.MinValue.
                if (this["notified_waiting_payment_date"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["notified_waiting_payment_date"]);
            }
            set
            {
                // Setting DateTime.MinValue clears the notification date in the database instead
                // of storing the earliest representable date.
                if (value == DateTime.MinValue)
                {
                    this["notified_waiting_payment_date"] = DBNull.Value;
                }
                else
                {
                    this["notified_waiting_payment_date"] = value;
                }
            }
        }

        /// <summary>
        /// Obtém/Define a data do vencimento.
        /// </summary>
        public DateTime Maturity
        {
            get
            {
                // Maturity is compared in SQL by ChangePurchasesStatus (maturity < ?) and
                // SelectBacklogs (maturity plus the deadline). A null maturity makes both
                // comparisons unknown, so clearing it through MinValue keeps the purchase out of
                // those matches, except where SelectBacklogs also accepts a null deadline.
                if (this["Maturity"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["Maturity"]);
            }
            set
            {
                // MinValue becomes DBNull, matching the getter, so a value read and written back
                // unchanged leaves a null column null.
                if (value == DateTime.MinValue)
                {
                    this["Maturity"] = DBNull.Value;
                }
                else
                {
                    this["Maturity"] = value; 
                }
            }
        }


        /// <summary>
        /// Obtém/Define a data do vencimento original
        /// </summary>
        public DateTime OriginalMaturity
        {
            // The conversion goes through the library helper rather than Convert, and the setter
            // below writes the value as given without mapping DateTime.MinValue to DBNull, unlike
            // Maturity.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["original_maturity"]); }
            set { this["original_maturity"] = value; }
        }

      
        /// <summary>
        /// Obtém o valor total da compra
        /// </summary>
        public decimal TotalValue
        {
            get {
                // A null total reads as 0. The reports compute the net amount in SQL as
                // total_value minus discount, not from this property.
                if (this["total_value"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToDecimal(this["total_value"]); 
            }
            set { this["total_value"] = value; }
        }
 
        /// <summary>
        /// Obtém/Define o desconto da compra
        /// </summary>
        public decimal Discount
        {
            // There is no DBNull guard here, unlike TotalValue, so a null discount throws
            // InvalidCastException on read.
            get { return Convert.ToDecimal(this["discount"]); }
            set { this["discount"] = value; }
        }

        /// <summary>
        /// Obtém/Define o tipo de pagamento
        /// </summary>
        public int PaymentTypeID
        {
            get {
                // A null payment type reads as 0. SelectIncompletePurchases treats null and values
                // <= 0 alike as "no payment type chosen", which this getter mirrors.
                if (this["paymant_type_id"] == DBNull.Value)
                {
                    return 0;
                }
                // The value is converted to Int16 and then widened to int, so a stored id outside
                // the Int16 range throws OverflowException rather than returning.
                return Convert.ToInt16(this["paymant_type_id"]);
            }
            set {  this["paymant_type_id"] = value; }
        }

        /// <summary>
        /// Obtém o status da compra
        /// </summary>
        public int Status
        {
            get {
                // A null status reads as 0. The stored value also passes through Convert.ToInt16,
                // so it must fit in Int16 to be read.
                if (this["status"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt16(this["status"]);
            
            }
            set { this["status"] = value; }
        }


        /// <summary>
        /// Obtém o identificador do distribuidor
        /// </summary>
        public long VendorID
        {
            get {
                // A null vendor reads as 0. The vendor reports treat p.vendor_id = 0 as "no direct
                // vendor" and then attribute the purchase through the customer's vendor instead.
                if (this["vendor_id"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt64(this["vendor_id"]);
            }
            set { this["vendor_id"] = value; }
        }

        /// <summary>
        /// Obtém o tipo de venda.
        /// Venda via telesales ou venda via web.
        /// </summary>
        public int PurchaseType
        {
            get
            {
                // A null purchase type reads as 0. SelectPurchasesWithoutTicketSale only considers
                // purchases whose purchase_type equals 0.
                if (this["purchase_type"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt32(this["purchase_type"]);
            }
            set { this["purchase_type"] = value; }
        }

        /// <summary>
        /// Obtém se a compra já foi notificada da incompletude
        /// </summary>
        public bool NotifiedIncompletePurchase
        {
            get {
                // Null reads as false. The notification queries below likewise match
                // "notified_incomplete_purchase = false or is null", so both states count as not
                // yet notified.
                if (this["notified_incomplete_purchase"] == DBNull.Value)
                {   
                    return false;
                }
                return Convert.ToBoolean(this["notified_incomplete_purchase"]);
            }
            set { this["notified_incomplete_purchase"] = value; }
        }

        /// <summary>
        /// Obtém se o cliente já foi notificado que a compra está
        /// aguardando o pagamento
        /// </summary>
        public bool NotifiedWatingPayment
        {
            get {
                // The column name notified_waiting_paymant is used as in
                // SelectPurchasesWaitingPayment, which treats null and false alike, just as this
                // getter does.
                if (this["notified_waiting_paymant"] == DBNull.Value)
                {
                    return false;
                }
                return Convert.ToBoolean(this["notified_waiting_paymant"]);
            }
            set { this["notified_waiting_paymant"] = value; }
        }

        /// <summary>
        /// Obtém/Define o Email digitado pelo usuário
        /// </summary>
        public string StartEmail
        {
            // Convert.ToString returns an empty string for DBNull, so callers never receive null
            // from this property.
            get { return Convert.ToString(this["start_email"]); }
            set { this["start_email"] = value; }
        }

        /// <summary>
        /// Obtém ou Altera o Tracker.
        /// </summary>
        public string Tracker
        {
            // SelectToTrackerReport parses this text for "urlEntrada = ...;" and "urlReferencia =
            // ...;" segments. A null tracker reads as an empty string.
            get { return Convert.ToString(this["tracker"]); }
            set { this["tracker"] = value; }
        }

        /// <summary>
        /// Obtém/Define o Chave da Compra;
        /// </summary>
        public String GroupKey
        {
            // CancelPurchasesSameGroupKey splits this value on ';' and matches each id against
            // other purchases. A null group key reads as an empty string, which makes that method
            // return without updating anything.
            get { return Convert.ToString(this["group_key"]); }
            set { this["group_key"] = value; }
        }

        /// <summary>
        /// Indica se a venda do ticket já foi liberada.
        /// </summary>
        public bool ReleaseTicketSale
        {
            get {
                // Null reads as false. SelectPurchasesWithoutTicketSale filters with
                // release_ticket_sale <> true, and in SQL a null fails that comparison, so the
                // query and this getter treat null differently.
                if (this["release_ticket_sale"] == DBNull.Value)
                {
                    return false;
                }
                return Convert.ToBoolean(this["release_ticket_sale"]);
            }
            set { this["release_ticket_sale"] = value; }
        }

        /// <summary>
        /// Cria uma nova instancia da classe
        /// </summary>
        /// <returns>Um Objeto do Tipo Purchase</returns>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            // Overrides the base factory so that code working on the base type produces Purchase
            // instances with the same table and key configuration.
            return new Purchase();
        }

        /// <summary>
        /// Campo ou Campos que são somente de leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // A new array is built on each read, so callers cannot change the list kept by the
            // class. ID is the only field listed.
            get { return new string[] {"ID"}; }
        }
        
        /// <summary>
        /// Campo ou campos que são chaves primárias
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            // The key consists only of ID, the same single field named in ReadOnlyFields.
            get { return new string[] {"ID"}; }
        }

        /// <summary>
        /// Obtém a ultima data de vizualizacao da compra
        /// </summary>
        public DateTime LastViewing
        {
            // The read goes through the library date helper, and the setter writes the value
            // unchanged.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["last_viewing"]); }
            set { this["last_viewing"] = value; }
        }

        /// <summary>
        /// Seleciona todos os registros da tabela PURCHASE.
        /// </summary>
        /// <returns>Um objeto do tipo DataSet contendo as linhas selecionadas.</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectAll()
        {
            // Parameters are collected in the order their placeholders appear. Here the only
            // possible placeholder is the profile id in the join.
            List<object> arrParameters = new List<object>();
            StringBuilder sqlCommand = new StringBuilder(" select p.* from purchase p   ");
           
            // With ProfileID at 0 or below, no join is added and every purchase row is returned.
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand.Append(" inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ");
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // Returns a raw DataSet of p.* columns rather than Purchase objects, for grid-style
            // binding.
            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand.ToString(), arrParameters.ToArray());

            return objData;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Purchase> SelectByID(long lngID)
        {
            // The result is a list that holds zero or one purchase, for binding tools that expect
            // a collection.
            string strSql = "select * from purchase where id=?";
            // The throwaway Purchase instance only supplies the inherited SelectInternal. The as
            // cast yields null instead of throwing if the returned object is not a List<Purchase>.
            return new Purchase().SelectInternal(new List<Purchase>(), strSql, lngID) as List<Purchase>;
        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static List<Purchase> SelectByCustomerID(long lngCustomerID)
        {
            // A status of -1 adds no status filter and false keeps cancelled purchases, so every
            // purchase of the customer is returned, newest id first.
            return SelectByCustomerID(lngCustomerID, -1, false);   
        }


        /// <summary>
        /// Seleciona as compras do cliente
        /// </summary>
        /// <param name="lngCustomerID"></param>
        /// <param name="intStatus"></param>
        /// <param name="blnHideCanceled"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Purchase> SelectByCustomerID(long  lngCustomerID,int intStatus , bool blnHideCanceled)
        {
            List<object> arrParameters = new List<object>();
            // The embedded line break and spaces only format the SQL text. The join or WHERE
            // clause is appended right after the table alias p.
            StringBuilder sqlCommand = new StringBuilder(" SELECT p.* \r\n                               FROM purchase p");
           
            // The profile join must be appended before the WHERE clause, and its value must be
            // added before lngCustomerID, because the ? markers are bound by position.
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand.Append(" inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ");
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The customer id is a bound parameter, while the status values below are formatted
            // straight into the text as integers.
            sqlCommand.Append(" WHERE p.customer_id=? ");
            arrParameters.Add(lngCustomerID);

                      

            // Any status of 0 or above filters to that exact status. Negative values such as the
            // -1 passed by the one-argument overload skip the filter.
            if (intStatus >= 0)
            {
                sqlCommand.Append(string.Format("   AND p.status={0}", intStatus));
            
            }
            // This applies together with the status filter. Asking for the cancelled status with
            // blnHideCanceled true therefore returns no rows.
            if (blnHideCanceled)
            {
                sqlCommand.Append(string.Format("   AND p.status <> {0}", (int)Constants.EnumPurchaseStatus.CANCELADO));
            }
           
            // Ordering by id descending lists the newest purchases first, assuming ids grow with
            // insertion.
            sqlCommand.Append("  ORDER BY p.id DESC");
            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand.ToString(), arrParameters.ToArray()) as List<Purchase>;
        }
       
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static List<Purchase> SelectByObject(object objPurchase)
        {
            string strSql = "select * from purchase where id=?";
            // Convert.ToInt64 turns a null object into 0 and parses numeric strings, so a binding
            // key such as "42" selects id 42, and null selects id 0.
            return new Purchase().SelectInternal(new List<Purchase>(), strSql,Convert.ToInt64(objPurchase)) as List<Purchase>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectByFind(string strFindExpression, int intStatus, long lngCompanyID , bool blnHideCanceled , long productId)
        {
           

            // Only the profile id and, for status -2, the current time are bound. The product,
            // status and company values are formatted into the text.
            List<object> arrParameters = new List<object>();
            // These columns feed SQLFormat.SuperLike, which builds the search condition from
            // strFindExpression. The two EnumSQLLogic values passed with it control how terms and
            // fields are combined.
            string[] arrFields = { 
																   "c.id", "p.id",                                          
                                                                   "c.name","c.document","c.email","c.state","c.city","c.telephone",
                                                                   "p.purchase_date"
                                                               };

            // The select list is repeated exactly in the GROUP BY below. That lets the grouping
            // collapse the duplicate rows the product join can produce when a purchase has the
            // same product more than once.
            string sqlCommand = " select p.status,p.discount,p.total_value,p.purchase_date,p.customer_id,p.id,p.paymant_type_id,p.paymant_date,p.maturity, c.name as CustomerName,c.city as CustomerCity,c.state as CustomerState, \r\n                             pt.deadline, pt.description as paymant_type_description\r\n                               from purchase p inner join customer c on(c.id = p.customer_id) ";



            // The profile join comes first among the joins, so its value is the first entry of
            // arrParameters, ahead of the DateTime.Now added for status -2.
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }

            // A productId of 0 or below, such as the -1 from the one-argument overload, adds no
            // product join. A positive id keeps only purchases that contain that product.
            if (productId > 0)
            {
                sqlCommand += string.Format("   inner join rel_purchase_product rpp on (rpp.purchase_id=p.id and rpp.product_id={0}) ",productId);
            }

            // A left join keeps purchases with no payment type. Their deadline and description
            // come back as null.
            sqlCommand +=" left join paymant_type pt on (pt.id=p.paymant_type_id)";


            // The WHERE clause always starts with the search condition, and each later filter is
            // appended with AND.
            sqlCommand += " where " + SQLFormat.SuperLike(arrFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);

            // A status of 0 or above filters to that exact status, -2 selects overdue waiting
            // purchases, and any other negative value adds no status filter.
            if (intStatus >= 0)
            {
                sqlCommand += string.Format("   AND p.status={0}", intStatus);
            }
            else if (intStatus == -2)
            {
                // For -2, purchases awaiting payment qualify when maturity plus deadline minutes
                // is already past, for example maturity at 10:00 plus deadline 30 gives 10:30,
                // overdue from 10:30 on. A null deadline, including no payment type at all, always
                // qualifies. The cast syntax is PostgreSQL interval arithmetic.
                sqlCommand += string.Format("   AND  p.status={0} AND( ( (p.maturity+ pt.deadline*'1 minutes'::interval)<? ) or ( pt.deadline is null ) ) ", (int)Constants.EnumPurchaseStatus.AGUARDANDO_PAGAMENTO);
                // This value fills the only ? in the status clause. It comes after the optional
                // profile id because that join appears earlier in the text.
                arrParameters.Add(DateTime.Now);
            }
            // This can be combined with any status filter. With -2, the cancelled status is
            // already excluded by the equality on awaiting payment.
            if (blnHideCanceled)
            {
                sqlCommand += string.Format("   AND p.status<>{0}", (int)Constants.EnumPurchaseStatus.CANCELADO);
            }

            // A company id of 0 or below adds no company filter.
            if (lngCompanyID > 0)
            {
                sqlCommand += string.Format("   AND p.company_id={0}", lngCompanyID);
            }

            // The GROUP BY must list every selected column; adding a column to the select list
            // requires adding it here too.
            sqlCommand += " group by p.status,p.discount,p.total_value,p.purchase_date,p.customer_id,p.id,p.paymant_type_id,p.paymant_date,p.maturity, c.name ,c.city,c.state , \r\n                             pt.deadline, pt.description  ";
            sqlCommand += " order by p.id desc ";
            
            // The result holds the summary columns plus the customer and payment-type fields,
            // newest purchase first.
            return SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectByFind(string strFindExpression, int intStatus, bool blnHideCanceled,long lngVendorID)
        {
            // This overload returns a vendor's purchases in two groups: those sold directly by the
            // vendor, and those with no direct vendor whose customer belongs to the vendor. The
            // two are joined with a SQL UNION.
            List<object> arrParameters = new List<object>();
            string[] arrFields = { 
																   "c.id", "p.id",                                          
                                                                   "c.name","c.document","c.email","c.state","c.city","c.telephone",
                                                                   "p.purchase_date"
                                                               };
            // Both halves of the union must return the same columns in the same order. Changing
            // this select list means changing sqlCommand2 the same way.
            string sqlCommand = "select p.*, c.name as CustomerName,c.city as CustomerCity,c.state as CustomerState, v.id as vendor_id, pt.description as paymant_type_description ";
            sqlCommand += " from purchase p inner join customer c on(c.id = p.customer_id) ";
            if(SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // In the first half the vendor is joined through the purchase's own vendor_id, so v.id
            // as vendor_id is the direct vendor.
            sqlCommand += " left join vendor v on(p.vendor_id = v.id) ";
            sqlCommand += "                  left join paymant_type pt on (pt.id = p.paymant_type_id)    ";
            // Both halves use the same search condition, so a search term filters direct and
            // indirect purchases alike.
            sqlCommand += " where " + SQLFormat.SuperLike(arrFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            // The first half keeps purchases whose own vendor_id equals the requested vendor. The
            // id is formatted into the text rather than bound.
            sqlCommand = sqlCommand + " and p.vendor_id = " + lngVendorID.ToString();
            if (intStatus >= 0)
            {
                sqlCommand += string.Format("   AND p.status={0}",intStatus);
            }
            if (blnHideCanceled)
            {
                sqlCommand += string.Format("   AND p.status<>{0}", (int)Constants.EnumPurchaseStatus.CANCELADO);
            }


            // The second half repeats the select list of the first so that UNION can combine the
            // rows.
            string sqlCommand2 = "select p.*, c.name as CustomerName,c.city as CustomerCity,c.state as CustomerState, v.id as vendor_id, pt.description as paymant_type_description ";
            sqlCommand2 += " from purchase p inner join customer c on c.id = p.customer_id";
            sqlCommand2 += "                  left join paymant_type pt on (pt.id = p.paymant_type_id)    ";
            // The profile id is added a second time because this half has its own placeholder.
            // Since the first half binds only the profile id, the list order profile, profile
            // matches the text.
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand2 += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }

            // Here the vendor comes from the customer record, so vendor_id in these rows reports
            // the customer's vendor.
            sqlCommand2 += "                  left join vendor v on v.id = c.vendor_id";
            sqlCommand2 = sqlCommand2 + " where " + SQLFormat.SuperLike(arrFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            // This restricts the second half to purchases with vendor_id = 0, so a purchase with a
            // direct vendor never appears through its customer's vendor as well.
            sqlCommand2 += " and  p.vendor_id = 0";
            // The second half keeps purchases whose customer belongs to the requested vendor.
            sqlCommand2 = sqlCommand2 + " and c.vendor_id = " + lngVendorID.ToString();
          
            if (intStatus >= 0)
            {
                sqlCommand2 += string.Format("   AND p.status={0}",intStatus);
            }
            if (blnHideCanceled)
            {
                sqlCommand2 += string.Format("   AND p.status<>{0}", (int)Constants.EnumPurchaseStatus.CANCELADO);
            }

            // The parentheses group each half. The final ORDER BY sorts the combined rows by id
            // descending, and UNION also drops rows that are identical across the halves.
            string strSqlTotal = "( " +  sqlCommand + " ) union ( " + sqlCommand2 + " ) order by id desc ";
                      
            return SoftwareErpDataObjectRow.DataSource(strSqlTotal, arrParameters.ToArray());
        }
        /// <summary>
        /// Busca o número de registros encontrados a partir da string passada como parametro
        /// </summary>
        /// <param name="strFindExpression"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression)
        {
            // -1 for status, company and product disables all three filters and false keeps
            // cancelled purchases, so only the search expression and the profile filter apply.
            return SelectByFind(strFindExpression,-1,-1,false,-1);
        }
        
        /// <summary>
        /// Seleciona todas as vendas em um determinado período
        /// </summary>
        /// <param name="lngCompanyID">Código da empresa</param>
        /// <param name="intMonth">Mês do pagamento</param>
        /// <param name="intYear">Ano do pagamento</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectByCompany(long lngCompanyID,int intMonth, int intYear)
        {
            // The result lists paid purchases of one month and year, optionally for one company,
            // and ends with a Total row.
            List<object> arrParameters = new List<object>();
            // The total column is the net amount per purchase, total_value minus discount,
            // computed in SQL. For example 1000 with a discount of 150 gives 850.
            string sqlCommand = "select cust.name as customer_name, cust.city as customer_city, cust.state as customer_state, p.*,p.total_value-p.discount as total, c.name as company_name from purchase p ";
            // The profile join is appended before the company join here, and its value is added
            // before the month and year values, matching the placeholder order.
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += "inner join company c on(c.id = p.company_id) left join customer cust on(p.customer_id = cust.id)";
            sqlCommand += " where ";
            // -1 means all companies. Any other value, including 0, becomes an equality on
            // company_id formatted into the text.
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }

            // The month and year come from paymant_date, not purchase_date, so the report counts
            // sales by when they were paid. Only purchases with the paid status are included.
            sqlCommand += " EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=? order by p.paymant_date";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // The query returns at least an empty table, and the loop below reads it as Tables[0].
            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0; 

            // The running sums cover every returned row, so the Total row below reflects exactly
            // the purchases listed.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalValue += Convert.ToDecimal(row["total_value"]);
                discount += Convert.ToDecimal(row["discount"]);
                total += Convert.ToDecimal(row["total"]);
            }

            // The Total row is built on the same table schema and is added even when no rows
            // matched, in which case all three sums are 0. Its customer_name holds the label
            // "Total" and its other unset fields stay null.
            DataRow objRow = objData.Tables[0].NewRow();
            objRow["customer_name"] = "Total";
            objRow["total_value"] = totalValue;
            objRow["discount"] = discount;
            objRow["total"] = total;
            objData.Tables[0].Rows.Add(objRow);

            return objData;
        
        }

        /// <summary>
        /// Seleciona todas as vendas em um determinado período
        /// </summary>
        /// <param name="lngVendorID">Código do distribuidor</param>
        /// <param name="intMonth">Mês do pagamento</param>
        /// <param name="intYear">Ano do pagamento</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectByVendor(long  lngVendorID, int intMonth, int intYear)
        {
            // This report unions direct sales, where the purchase's own vendor_id is set, with
            // indirect sales, where vendor_id is 0 and the customer belongs to a vendor. Each half
            // computes a commission from its own vendor rate.
            List<object> arrParameters = new List<object>();
            // The kickback per purchase is the net amount times the vendor's direct rate divided
            // by 100. For example, a net of 900 with Kickback_Directly 10 gives 90.
            string sqlCommand = "select v.name as vendor_name, \r\n                    " +
                                "cust.name as customer_name, cust.city as customer_city, \r\n"+
                               "cust.state as customer_state, p.*,p.total_value-p.discount as total,\r\n"+ 
                               "((p.total_value-p.discount)*(v.Kickback_Directly/100)) as kickback, \r\n" +
                               "c.name as company_name\r\n" +
                                " from purchase p inner join company c on(c.id = p.company_id)";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += " left join customer cust on(p.customer_id = cust.id) left join vendor v on(p.vendor_id = v.id)";
            sqlCommand += " where ";
            // -1 takes every purchase that has a direct vendor. Any other id, including 0, keeps
            // only purchases of that vendor.
            if (lngVendorID == -1)
            {
                sqlCommand += " p.vendor_id <> 0 and ";
            }
            else
            {
                sqlCommand = sqlCommand + " p.vendor_id = " + lngVendorID.ToString() + " and ";
            }
            // The paid status is formatted into the text, so this half binds only the month and
            // year, added right after the optional profile id.
            sqlCommand += string.Format(" EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status={0} order by p.purchase_date desc ",(int)Constants.EnumPurchaseStatus.PAGO);
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            // The second half must match the first column for column for UNION to work. Its
            // kickback uses the indirect rate, for example a net of 900 with kickback_indirect 5
            // gives 45.
            string sqlCommand2 = "select v.name as vendor_name, \r\n" +
                                "cust.name as customer_name, \r\n" +
                                "cust.city as customer_city, \r\n" +
                                "cust.state as customer_state, \r\n" +
                                "p.*,p.total_value-p.discount as total, \r\n" +
                                "((p.total_value-p.discount)*(v.kickback_indirect/100)) as kickback,\r\n"+
                                "c.name as company_name \r\n" +                                                
                              "from purchase p inner join company c on(c.id = p.company_id) " ;
           
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand2 += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand2 += "  inner join customer cust on(p.customer_id = cust.id) \r\n" +
                                    "inner join vendor v on(cust.vendor_id = v.id)";
            // Requiring p.vendor_id = 0 keeps purchases that already count as direct sales out of
            // this half.
            sqlCommand2 += " where p.vendor_id = 0 and ";

            // -1 takes every customer linked to some vendor, using cust.vendor_id > 0. A specific
            // id keeps only that vendor's customers.
            if (lngVendorID == -1)
            {
                sqlCommand2 += " cust.vendor_id > 0 and ";
            }
            else
            {
                sqlCommand2 = sqlCommand2 + " cust.vendor_id = " + lngVendorID.ToString() + " and ";
            }
            // The second half has its own month and year placeholders, so the values are added
            // again below.
            sqlCommand2 += string.Format(" EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status={0} order by p.purchase_date desc",(int)Constants.EnumPurchaseStatus.PAGO);
            // The parameter list now reads profile?, month, year, profile?, month, year. That
            // mirrors the placeholder order across both halves, and dropping either pair would
            // shift every later value.
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            // The union is sorted by purchase id descending. In the indirect rows, vendor_id from
            // p.* is 0, while vendor_name comes from the customer's vendor.
            string strSqlTotal = "( " + sqlCommand + " ) union ( " + sqlCommand2 + " ) order by id desc ";

            // The union yields a single table, which the loop below sums.
            DataSet objData = SoftwareErpDataObjectRow.DataSource(strSqlTotal, arrParameters.ToArray());
            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0;
            decimal kickback = 0;

            // Row lookups by column name ignore case when no column matches exactly, so "Kickback"
            // reads the kickback column built by the SQL.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalValue += Convert.ToDecimal(row["total_value"]);
                discount += Convert.ToDecimal(row["discount"]);
                total += Convert.ToDecimal(row["total"]);
                kickback += Convert.ToDecimal(row["Kickback"]);
            }

            // The Total row carries the sums of all direct and indirect rows together, and it is
            // appended even if the union returned nothing.
            DataRow objRow = objData.Tables[0].NewRow();
            objRow["customer_name"] = "Total";
            objRow["total_value"] = totalValue;
            objRow["discount"] = discount;
            objRow["total"] = total;
            objRow["kickback"] = kickback;
            objData.Tables[0].Rows.Add(objRow);

            return objData;

        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByVendorDirectly(long lngVendorID, int intMonth, int intYear)
        {
            // This report splits sales by product renewal rather than by how the vendor is linked.
            // It keeps paid purchases with no renewed product, attributed to either the purchase's
            // vendor or the customer's vendor, and uses the direct rate.
            List<object> arrParameters = new List<object>();
            // Kickback is the net amount times Kickback_Directly / 100. When no vendor row joins,
            // it comes back null, which the summing loop treats as 0.
            string sqlCommand = "select v.name as vendor_name, \r\n" +
                                "cust.name as customer_name, cust.city as customer_city, \r\n" +
                               "cust.state as customer_state, p.*,p.total_value-p.discount as total,\r\n" +
                               "c.name as company_name,\r\n"+
                               "((p.total_value-p.discount)*(v.Kickback_Directly/100)) as Kickback \r\n" +
                                " from purchase p inner join company c on(c.id = p.company_id) ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }

            // The vendor is joined on either link. If the purchase vendor and the customer vendor
            // differ and both exist, the purchase appears once for each vendor.
            sqlCommand += " left join customer cust on(p.customer_id = cust.id) \r\n" +
                                "left join vendor v on(p.vendor_id = v.id or cust.vendor_id = v.id)";
            sqlCommand += " where ";
            // -1 takes purchases linked to a vendor by either route. A specific id matches it
            // against both the purchase's and the customer's vendor.
            if (lngVendorID == -1)
            {
                sqlCommand += "  (p.vendor_id <> 0 or cust.vendor_id<>0 ) and ";
            }
            else
            {
                // The vendor id is formatted into the text twice, once for each way a purchase can
                // be linked to the vendor.
                sqlCommand = sqlCommand + " ( p.vendor_id = " + lngVendorID.ToString() + " or cust.vendor_id = " + lngVendorID.ToString() + "  ) and ";
            }
            // The month and year filters apply to the payment date, and the paid status is bound
            // as the third value.
            sqlCommand += " EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? " +
                            "and p.status=? ";

            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // This excludes any purchase that has at least one product row with renew = true. The
            // bound true value follows the status, matching the text order.
            sqlCommand += " AND p.id not in ( SELECT rpp.purchase_id FROM rel_purchase_product rpp where rpp.purchase_id=p.id and rpp.renew=? )  ";
            arrParameters.Add(true);

            sqlCommand += " order by p.purchase_date desc";


            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0;
            decimal kickback = 0;

            // Net amount and kickback are summed over the returned rows for the Total row added
            // below.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalValue += Convert.ToDecimal(row["total_value"]);
                discount += Convert.ToDecimal(row["discount"]);
                total += Convert.ToDecimal(row["total"]);
                // Only kickback is null-guarded here, because the left join to vendor can leave it
                // null. The other sums rely on non-null columns.
                kickback += Convert.ToDecimal(row["Kickback"] == DBNull.Value ? 0 : row["Kickback"]);
            }

            // The Total row is added regardless of how many rows matched, with customer_name set
            // to "Total".
            DataRow objRow = objData.Tables[0].NewRow();
            objRow["customer_name"] = "Total";
            objRow["total_value"] = totalValue;
            objRow["discount"] = discount;
            objRow["total"] = total;
            objRow["kickback"] = kickback;
            objData.Tables[0].Rows.Add(objRow);

            return objData;
        }
        
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByVendorIndirect(long lngVendorID, int intMonth, int intYear)
        {
            // This is the counterpart of SelectByVendorDirectly. It keeps paid purchases that
            // include a renewed product and credits them to the customer's vendor at the indirect
            // rate.
            List<object> arrParameters = new List<object>();
            // Kickback is the net amount times kickback_indirect / 100. For example, a net of 2000
            // with a rate of 3 gives 60.
            string sqlCommand2 = "select v.name as vendor_name, \r\n" +
                                "cust.name as customer_name, \r\n" +
                                "cust.city as customer_city, \r\n" +
                                "cust.state as customer_state, \r\n" +
                                "p.*,p.total_value-p.discount as total, \r\n" +
                                "((p.total_value-p.discount)*(v.kickback_indirect/100)) as kickback,\r\n" +
                                "c.name as company_name \r\n" +
                                "from purchase p inner join company c on(c.id = p.company_id) ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand2 += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // Both joins are inner joins, so purchases whose customer has no vendor are left out
            // entirely.
            sqlCommand2 += "           inner join customer cust on(p.customer_id = cust.id) \r\n" +
                                    "inner join vendor v on(cust.vendor_id = v.id)";
            sqlCommand2 += " where  ";

            // -1 takes customers linked to any vendor, using cust.vendor_id > 0. A specific id
            // keeps only that vendor's customers.
            if (lngVendorID == -1)
            {
                sqlCommand2 += " cust.vendor_id > 0 and ";
            }
            else
            {
                sqlCommand2 = sqlCommand2 + " cust.vendor_id = " + lngVendorID.ToString() + " and ";
            }
            sqlCommand2 += " EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? " +
                            "and p.status=? ";

            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // This is the IN form of the renew test used with NOT IN in SelectByVendorDirectly.
            // Every paid purchase therefore falls into at most one of the two reports.
            sqlCommand2 += " AND p.id in ( SELECT rpp.purchase_id FROM rel_purchase_product rpp where rpp.purchase_id=p.id and rpp.renew=? )  ";
            arrParameters.Add(true);

            sqlCommand2 += "  order by p.purchase_date desc";

            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand2, arrParameters.ToArray());
            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0;
            decimal kickback = 0;

            // These sums feed the Total row. Because of the inner vendor join, kickback is
            // expected to be present on every row.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalValue += Convert.ToDecimal(row["total_value"]);
                discount += Convert.ToDecimal(row["discount"]);
                total += Convert.ToDecimal(row["total"]);
                kickback += Convert.ToDecimal(row["Kickback"]);
            }

            // The Total row is appended with the four sums, even when the table is empty.
            DataRow objRow = objData.Tables[0].NewRow();
            objRow["customer_name"] = "Total";
            objRow["total_value"] = totalValue;
            objRow["discount"] = discount;
            objRow["total"] = total;
            objRow["kickback"] = kickback;
            objData.Tables[0].Rows.Add(objRow);
            return objData;
        }

        /// <summary>
        /// Seleciona total de valores de compras em um determinado período
        /// </summary>
        /// <param name="lngCompanyID">Código da empresa</param>
        /// <param name="intMonth">Mês do pagamento</param>
        /// <param name="intYear">Ano do pagamento</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectTotalValue(long lngCompanyID, int intMonth, int intYear)
        {
            // The result lists paid totals per company for one month. Two string columns project a
            // daily average and a month-end forecast, and a Total row is added when all companies
            // are requested.
            List<object> arrParameters = new List<object>();
            // Each company row sums gross value and discount, and total is their difference. For
            // example, gross 5200 with discount 200 gives 5000.
            string sqlCommand = "select c.name as company_name, SUM(p.total_value) as total_value, SUM(discount) as total_discount, (SUM(p.total_value)-SUM(discount)) as total";
            // The left join keeps purchases whose company row is missing. Those purchases group
            // under a null company name.
            sqlCommand += " from purchase p left join company c on c.id = p.company_id";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += " where";
            // -1 means all companies and is also the only case that gets a Total row below.
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }
            sqlCommand += " EXTRACT(MONTH from (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            // Grouping only by company name merges companies that share the same name into a
            // single row.
            sqlCommand += " group by (c.name)";
            sqlCommand += " order by (c.name)";

            // The two columns added next have no type given, so they are string columns, and the
            // loop writes formatted text into them.
            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            //Adiciona a coluna media e previsão

            objData.Tables[0].Columns.Add("average_daily");
            objData.Tables[0].Columns.Add("forecast");

            
            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0;

            decimal totalAverage = 0;
            decimal totalforecast = 0;


            // DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12 or an
            // invalid year, so bad input fails here after the query has already run.
            int intDaysCount = DateTime.DaysInMonth(intYear, intMonth);
            // By default the average is spread over the whole month, which covers past and future
            // months.
            int intTotalDaysToday = intDaysCount;

            // Only when both month and year match the current date does the divisor become today's
            // day number, so that the average counts only elapsed days.
            if (DateTime.Now.Month == intMonth)
            {
                if (DateTime.Now.Year == intYear)
                {
                    intTotalDaysToday = DateTime.Now.Day;
                }
            }

            // For each company row, the average is computed from the net total and the forecast
            // from the rounded average.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalValue += Convert.ToDecimal(row["total_value"]);
                discount += Convert.ToDecimal(row["total_discount"]);
                total += Convert.ToDecimal(row["total"]);

                // Example: a 30-day month on day 10 with total 5000 gives 500.00 per day. The "n"
                // format uses the current culture's group separator and default number of
                // decimals.
                row["average_daily"] = (Convert.ToDecimal(row["total"]) / intTotalDaysToday).ToString("n");
                // The forecast multiplies the rounded text average, parsed back with
                // Convert.ToDecimal in the current culture, by all days of the month. In the
                // example, 500.00 × 30 gives 15,000.00.
                row["forecast"] = (Convert.ToDecimal(row["average_daily"]) * intDaysCount).ToString("n");

                // The Total row's average and forecast are sums of the already rounded per-company
                // values, not a recomputation from the grand total.
                totalAverage += Convert.ToDecimal(row["average_daily"]);
                totalforecast += Convert.ToDecimal(row["forecast"]);

            }

            // For a single company no Total row is added, because it would only repeat the one
            // company row.
            if (lngCompanyID == -1)
            {
                DataRow objRow = objData.Tables[0].NewRow();
                objRow["company_name"] = "Total";
                objRow["total_value"] = totalValue;
                objRow["total_discount"] = discount;
                objRow["total"] = total;
                objRow["average_daily"] = totalAverage;
                objRow["forecast"] = totalforecast;
                objData.Tables[0].Rows.Add(objRow);
            }

            return objData;

        }

        /// <summary>
        /// Seleciona total de valores de compras em um determinado período
        /// </summary>
        /// <param name="lngCompanyID">Código da empresa</param>
        /// <param name="intYear">Ano do pagamento</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectTotalValue(long lngCompanyID,int intYear)
        {
            // The query repeats the monthly version but filters only on the year, and then
            // projects an average and a forecast across the year.
            List<object> arrParameters = new List<object>();
            string sqlCommand = "select c.name as company_name, SUM(p.total_value) as total_value, SUM(discount) as total_discount, (SUM(p.total_value)-SUM(discount)) as total";
            sqlCommand += " from purchase p left join company c on c.id = p.company_id";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += " where";
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }
            // Only the payment year and the paid status are bound here, after the optional profile
            // id.
            sqlCommand += " EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            sqlCommand += " group by (c.name)";
            sqlCommand += " order by (c.name)";

            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            //Adiciona a coluna media e previsão

            objData.Tables[0].Columns.Add("average_monthly");
            objData.Tables[0].Columns.Add("forecast");

            

            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0;

            decimal totalAverage = 0;
            decimal totalforecast = 0;


            // The year length is taken as 366 for any year divisible by 4 and 365 otherwise.
            int intDaysCount = 365;
            if (intYear % 4 == 0)
            {
                intDaysCount = 366;
            }
            // intTotalDaysToday keeps the full year length and is used as the forecast multiplier.
            // intDaysCount becomes the divisor.
            int intTotalDaysToday = intDaysCount;

            // For the current year, the divisor becomes today's day of the year, so the average
            // covers elapsed days only. Other years divide by the full length.
            if (DateTime.Now.Year == intYear)
            {
                intDaysCount = DateTime.Now.DayOfYear;
            }
           
            // Each row's average is net total divided by intDaysCount, and its forecast is that
            // rounded average times intTotalDaysToday.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalValue += Convert.ToDecimal(row["total_value"]);
                discount += Convert.ToDecimal(row["total_discount"]);
                total += Convert.ToDecimal(row["total"]);

                // Example: in the current year on day 73, a total of 7300 gives 100.00, written as
                // text with the culture's "n" format. For a past 365-day year, the same total
                // gives 20.00.
                row["average_monthly"] = (Convert.ToDecimal(row["total"]) / intDaysCount).ToString("n");
                // Continuing the example, 100.00 × 365 gives a forecast of 36,500.00. For a past
                // year, the forecast equals the total again, apart from rounding.
                row["forecast"] = (Convert.ToDecimal(row["average_monthly"]) * intTotalDaysToday).ToString("n");

                totalAverage += Convert.ToDecimal(row["average_monthly"]);
                totalforecast += Convert.ToDecimal(row["forecast"]);

            }

            // As in the monthly version, the Total row appears only for -1, with summed rounded
            // averages and forecasts.
            if (lngCompanyID == -1)
            {
                DataRow objRow = objData.Tables[0].NewRow();
                objRow["company_name"] = "Total";
                objRow["total_value"] = totalValue;
                objRow["total_discount"] = discount;
                objRow["total"] = total;
                objRow["average_monthly"] = totalAverage;
                objRow["forecast"] = totalforecast;
                objData.Tables[0].Rows.Add(objRow);
            }

            return objData;

        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTotalValueVendorDirectly(long lngVendorID, int intMonth, int intYear)
        {


            List<object> arrParameters = new List<object>();
            // The rows are grouped per vendor name for paid purchases with no renewed product.
            // Kickback sums the net amount times the vendor's direct rate divided by 100.
            string sqlCommand = "select v.name as vendor_name, \r\n" +
                                         "SUM(p.total_value) as total_value, SUM(discount) as total_discount, \r\n" +
                                         "(SUM(p.total_value)-SUM(discount)) as total,\r\n" +
                                         "SUM( (p.total_value-discount)*(v.Kickback_Directly/100) )  as Kickback ";
            // The vendor is inner-joined on either the purchase's vendor or the customer's vendor.
            // A purchase whose two vendors differ counts once for each.
            sqlCommand += " from purchase p \r\n" +
                "                inner join customer cust on cust.id = p.customer_id\r\n" +
                "               inner join vendor v on ( v.id = p.vendor_id or v.id = cust.vendor_id )";

            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += " where";
            // -1 takes purchases linked to a vendor through either route and is the only case that
            // receives a Total row.
            if (lngVendorID == -1)
            {
                sqlCommand += " (p.vendor_id <> 0 or cust.vendor_id<>0 ) and ";
            }
            else
            {
                sqlCommand = sqlCommand + " ( p.vendor_id = " + lngVendorID.ToString() + " or  cust.vendor_id = " + lngVendorID.ToString()+ " ) and ";
            }
            sqlCommand += " EXTRACT(MONTH from (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // Excluding purchases with a renewed product makes this the complement of
            // SelectTotalValueVendorIndirect.
            sqlCommand += " AND p.id not in ( SELECT rpp.purchase_id FROM rel_purchase_product rpp where rpp.purchase_id=p.id and rpp.renew=? )  ";
            arrParameters.Add(true);

            // Grouping by name alone merges different vendors that share a name.
            sqlCommand += " group by (v.name)";
            sqlCommand += " order by (v.name)";


            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            // A Total row is added only when all vendors are listed, because a single vendor's row
            // already is its total.
            if (lngVendorID == -1)
            {
                decimal totalValue = 0;
                decimal discount = 0;
                decimal total = 0;
                decimal kickback = 0;

                foreach (DataRow row in objData.Tables[0].Rows)
                {
                    totalValue += Convert.ToDecimal(row["total_value"]);
                    discount += Convert.ToDecimal(row["total_discount"]);
                    total += Convert.ToDecimal(row["total"]);
                    kickback += Convert.ToDecimal(row["Kickback"]);
                }

                DataRow objRow = objData.Tables[0].NewRow();
                objRow["vendor_name"] = "Total";
                objRow["total_value"] = totalValue;
                objRow["total_discount"] = discount;
                objRow["total"] = total;
                objRow["kickback"] = kickback;
                objData.Tables[0].Rows.Add(objRow);
            }

            return objData;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTotalValueVendorIndirect(long lngVendorID, int intMonth, int intYear)
        {

            List<object> arrParameters = new List<object>();
            // The rows are grouped per vendor for paid purchases that include a renewed product,
            // credited to the customer's vendor at the indirect rate.
            string sqlCommand2 = "select v.name as vendor_name, \r\n" +
                                         "SUM(p.total_value) as total_value, \r\n" +
                                         "SUM(discount) as total_discount, \r\n" +
                                        "(SUM(p.total_value)-SUM(discount)) as total,\r\n" +
                                         "SUM( (p.total_value-discount)*(v.Kickback_indirect/100) ) as Kickback ";
            sqlCommand2 += " from purchase p inner join customer cust on cust.id = p.customer_id";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand2 += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // An inner join on the customer's vendor leaves out purchases whose customer has no
            // vendor.
            sqlCommand2 += "                  inner join vendor v on v.id = cust.vendor_id";
            sqlCommand2 += " where  ";
            // -1 uses cust.vendor_id <> 0. A specific id matches the customer's vendor exactly.
            if (lngVendorID == -1)
            {
                sqlCommand2 += " cust.vendor_id <> 0 and ";
            }
            else
            {
                sqlCommand2 = sqlCommand2 + " cust.vendor_id = " + lngVendorID.ToString() + " and ";
            }
            sqlCommand2 += " EXTRACT(MONTH from (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // Only purchases with at least one renewed product row are kept.
            sqlCommand2 += " AND p.id  in ( SELECT rpp.purchase_id FROM rel_purchase_product rpp where rpp.purchase_id=p.id and rpp.renew=? )  ";
            arrParameters.Add(true);

            sqlCommand2 += " group by (v.name)";
            sqlCommand2 += " order by (v.name)";

            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand2, arrParameters.ToArray());

            // As in the direct version, the Total row is added only when all vendors are
            // requested.
            if (lngVendorID == -1)
            {
                decimal totalValue = 0;
                decimal discount = 0;
                decimal total = 0;
                decimal kickback = 0;

                foreach (DataRow row in objData.Tables[0].Rows)
                {
                    totalValue += Convert.ToDecimal(row["total_value"]);
                    discount += Convert.ToDecimal(row["total_discount"]);
                    total += Convert.ToDecimal(row["total"]);
                    kickback += Convert.ToDecimal(row["Kickback"]);
                }

                DataRow objRow = objData.Tables[0].NewRow();
                objRow["vendor_name"] = "Total";
                objRow["total_value"] = totalValue;
                objRow["total_discount"] = discount;
                objRow["total"] = total;
                objRow["kickback"] = kickback;
                objData.Tables[0].Rows.Add(objRow);
            }

            return objData;
        }

        /// <summary>
        /// Seleciona total de valores de compras em um determinado período
        /// </summary>
        /// <param name="lngVendorID">Código do distribuidor</param>
        /// <param name="intMonth"></param>
        /// <param name="intYear"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTotalValueVendor(long lngVendorID, int intMonth, int intYear)
        {
            // This report merges the direct and indirect vendor totals into one row per vendor.
            // The merge relies on the union being ordered by vendor_id so that both rows of a
            // vendor sit next to each other.
            List<object> arrParameters = new List<object>();

            // Here the rate is applied before summing and the division by 100 happens after it.
            // That gives the same value as dividing inside, for example (900 × 10) / 100 = 90.
            string strSqlDirectly = "select v.name as vendor_name,v.id as vendor_id, v.comments, \r\n" +
                                         "SUM(p.total_value) as total_value, SUM(discount) as total_discount, \r\n" +
                                         "(SUM(p.total_value)-SUM(discount)) as total ,\r\n" +
                                         "SUM((p.total_value-discount)*(v.Kickback_Directly))/100 as Kickback ";  
            // The direct half inner-joins the vendor through either the purchase or the customer
            // link, as in SelectTotalValueVendorDirectly.
            strSqlDirectly += " from purchase p \r\n" +
                "                inner join customer cust on cust.id = p.customer_id\r\n" +
                "               inner join vendor v on ( v.id = p.vendor_id or v.id = cust.vendor_id )";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                strSqlDirectly += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            strSqlDirectly += " where";
            // -1 takes purchases linked to any vendor. A specific id is matched against both
            // links, formatted into the text.
            if (lngVendorID == -1)
            {
                strSqlDirectly += " ( p.vendor_id <> 0 or cust.vendor_id<>0) and ";
            }
            else
            {
                strSqlDirectly = strSqlDirectly + " ( p.vendor_id = " + lngVendorID.ToString() + " or cust.vendor_id= " + lngVendorID.ToString()+ " ) and ";
            }
            strSqlDirectly += " EXTRACT(MONTH from (p.paymant_date)) = ?" +
                              " and EXTRACT(YEAR from (p.paymant_date)) = ? " +
                              " and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // The direct half excludes purchases with a renewed product, binding true after the
            // paid status.
            strSqlDirectly += " AND p.id not in ( SELECT rpp.purchase_id FROM rel_purchase_product rpp where rpp.purchase_id=p.id and rpp.renew=? )  ";
            arrParameters.Add(true);

            // Grouping by id as well as name keeps vendors with equal names apart, so vendor_id
            // can drive the merge below.
            strSqlDirectly += " group by v.id,v.name,v.comments";


            // The indirect half must select the same columns in the same order as the direct half
            // for UNION.
            string strSqlIndirectly = "select v.name as vendor_name,v.id as vendor_id,v.comments, \r\n" +
                                         "SUM(p.total_value) as total_value, \r\n" +
                                         "SUM(discount) as total_discount, \r\n" +
                                        "(SUM(p.total_value)-SUM(discount)) as total,\r\n" +
                                         "SUM( (p.total_value-discount)*(v.Kickback_indirect/100) ) as Kickback ";
            strSqlIndirectly += " from purchase p inner join customer cust on cust.id = p.customer_id";

            if (SoftwareErpDataObject.ProfileID > 0)
            {
                strSqlIndirectly += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }

            // This half uses a left join, so purchases whose customer vendor row is missing still
            // appear, with null vendor columns.
            strSqlIndirectly += "                  left join vendor v on v.id = cust.vendor_id";
            strSqlIndirectly += " where  ";
            // The parameter list now continues with this half's own profile id, month, year,
            // status and renew values, mirroring the text order.
            if (lngVendorID == -1)
            {
                strSqlIndirectly += " cust.vendor_id <> 0 and ";
            }
            else
            {
                strSqlIndirectly = strSqlIndirectly + " cust.vendor_id = " + lngVendorID.ToString() + " and ";
            }
            strSqlIndirectly += " EXTRACT(MONTH from (p.paymant_date)) = ? " +
                                " and EXTRACT(YEAR from (p.paymant_date)) = ?" +
                                " and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);

            // The indirect half keeps only purchases with a renewed product.
            strSqlIndirectly += " AND p.id in ( SELECT rpp.purchase_id FROM rel_purchase_product rpp where rpp.purchase_id=p.id and rpp.renew=? )  ";
            arrParameters.Add(true);

            strSqlIndirectly += " group by  v.id,v.name,v.comments ";

            // Ordering the union by vendor_id puts a vendor's direct and indirect rows next to
            // each other, which the merge loop depends on.
            string strSqlTotal = "( " + strSqlDirectly + " ) union ( " + strSqlIndirectly + " ) order by vendor_id ";

            // Each vendor can appear at most twice, once per half.
            DataSet objData = SoftwareErpDataObjectRow.DataSource(strSqlTotal, arrParameters.ToArray());

            decimal totalValue = 0;
            decimal discount = 0;
            decimal total = 0;
            decimal kickback = 0;

            // -1 serves as "no previous row" because vendor ids read from the rows are never
            // negative once null is mapped to 0.
            long intOldVendorID = -1;
            DataRow objRowOld = null;
            // Rows are collected for removal and removed after the loop, because removing rows
            // from the collection while iterating it with foreach throws
            // InvalidOperationException.
            ArrayList objRowsRemove = new ArrayList();

            // The grand totals are accumulated from every original row before any merging. Each
            // source row is therefore counted once and the merged rows do not affect the Total.
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                // Each summed value is null-guarded, because the left-joined indirect half can
                // return null columns.
                totalValue += Convert.ToDecimal(row["total_value"] == DBNull.Value ? 0 : row["total_value"]);
                discount += Convert.ToDecimal(row["total_discount"] == DBNull.Value ? 0 : row["total_discount"]);
                total += Convert.ToDecimal(row["total"] == DBNull.Value ? 0 : row["total"]);
                kickback += Convert.ToDecimal(row["kickback"] == DBNull.Value ? 0 : row["kickback"]);



                // A null vendor_id is read as 0, so indirect rows without a vendor compare as
                // vendor 0.
                long intVendorID = Convert.ToInt32(row["vendor_id"] == DBNull.Value ? 0 : row["vendor_id"]);
                // Example: vendor 5 has a direct row with total 900 and kickback 90, followed by
                // an indirect row with total 300 and kickback 15. The second row becomes total
                // 1200 and kickback 105, and the first row is queued for removal.
                if (intOldVendorID == intVendorID)
                {
                    // The current row absorbs the previous row's sums. A run of equal ids
                    // therefore collapses into its last row, because each merged row already
                    // carries the sums before it.
                    row["kickback"] = Convert.ToDouble(row["kickback"]) + Convert.ToDouble(objRowOld["kickback"] == DBNull.Value ? 0 : objRowOld["kickback"]);
                    row["total_value"] = Convert.ToDouble(row["total_value"]) + Convert.ToDouble(objRowOld["total_value"] == DBNull.Value ? 0 : objRowOld["total_value"]);
                    row["total_discount"] = Convert.ToDouble(row["total_discount"]) + Convert.ToDouble(objRowOld["total_discount"] == DBNull.Value ? 0 : objRowOld["total_discount"]);
                    row["total"] = Convert.ToDouble(row["total"]) + Convert.ToDouble(objRowOld["total"] == DBNull.Value ? 0 : objRowOld["total"]);
                    objRowsRemove.Add(objRowOld);
                }

                // The previous id and row are updated on every pass, so only adjacent rows are
                // compared.
                intOldVendorID = intVendorID;
                objRowOld = row;
            }

            // Merged-away rows are removed now that iteration has finished.
            foreach (DataRow row in objRowsRemove)
            {
                objData.Tables[0].Rows.Remove(row);
            }

            // The Total row is always added here, even for a single vendor, and carries the sums
            // from before the merge.
            DataRow objRow = objData.Tables[0].NewRow();
            objRow["vendor_name"] = "Total";
            objRow["total_value"] = totalValue;
            objRow["total_discount"] = discount;
            objRow["total"] = total;
            objRow["kickback"] = kickback;
            objData.Tables[0].Rows.Add(objRow);

            return objData;
        }

        /// <summary>
        /// Seleciona o total de vendas em um determinado período, agrupados pelo dia do pagamento.
        /// </summary>
        /// <param name="lngCompanyID">Código da empresa</param>
        /// <param name="intMonth">Mês do pagamento</param>
        /// <param name="intYear">Ano do pagamento</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectTotalDays(long lngCompanyID, int intMonth, int intYear)
        {
            List<object> arrParameters = new List<object>();
            // One row is produced per payment day that has paid purchases. Days without sales are
            // absent rather than shown with zero.
            string sqlCommand = "select EXTRACT(DAY from (p.paymant_date)) as payment_day, SUM(p.total_value) as total_value, SUM(discount) as total_discount, (SUM(p.total_value)-SUM(discount)) as total";
            sqlCommand += " from purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += "  inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);    
            }
            // The WHERE keyword follows the joins. Either the company condition or the date
            // condition comes right after it.
            sqlCommand += "  left join company c on c.id = p.company_id where";
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }
            sqlCommand += " EXTRACT(MONTH from (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            // Grouping and ordering use the same EXTRACT expression as the select list, so
            // payment_day rows come out in ascending day order.
            sqlCommand += " group by EXTRACT(DAY from (p.paymant_date))";
            sqlCommand += " order by EXTRACT(DAY from (p.paymant_date))";

            // No Total row is added here, unlike the per-company reports.
            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            return objData;

        }

        /// <summary>
        /// Seleciona o total de vendas em um determinado período, agrupados de acordo com o mês do pagamento.
        /// </summary>
        /// <param name="lngCompanyID">Código da empresa</param>
        /// <param name="intYear">Ano do pagamento</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        
        public static DataSet SelectTotalMonths(long lngCompanyID, int intYear)
        {
            List<object> arrParameters = new List<object>();
            // One row is produced per payment month of the year that has paid purchases. Months
            // without sales are absent.
            string sqlCommand = "select EXTRACT(MONTH from (p.paymant_date)) as paymant_month, SUM(p.total_value) as total_value, SUM(discount) as total_discount, (SUM(p.total_value)-SUM(discount)) as total";
            sqlCommand += " from purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += " left join company c on c.id = p.company_id where";
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }
            sqlCommand += " EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            // The rows are ordered by month number, 1 to 12.
            sqlCommand += " group by EXTRACT(MONTH from (p.paymant_date))";
            sqlCommand += " order by EXTRACT(MONTH from (p.paymant_date))";

            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            return objData;

        }


        /// <summary>
        /// Seleciona total de valores de compras em um determinado período, agrupando o valor pelo tipo de pagamento
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTotalPaymentType(long lngCompanyID, int intMonth, int intYear)
        {
            List<object> arrParameters = new List<object>();
            // Only the description and net total are selected, one row per payment type.
            string sqlCommand = "select pt.description, (SUM(p.total_value)-SUM(discount)) as total";
            sqlCommand += " from purchase p";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The left join to paymant_type groups purchases without a type under a null
            // description.
            sqlCommand += "  left join company c on c.id = p.company_id  left join paymant_type pt on pt.id = p.paymant_type_id";
            sqlCommand += " where";
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }
            sqlCommand += " EXTRACT(MONTH from (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intMonth);
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            // Grouping by id as well keeps payment types with equal descriptions as separate rows.
            sqlCommand += " group by pt.description, pt.id";
            sqlCommand += " order by pt.description";

            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            // The net totals of all payment-type rows are summed for the closing row.
            decimal totalPaymentType = 0;
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalPaymentType += Convert.ToDecimal(row["total"]);
            }

            DataRow objRow = objData.Tables[0].NewRow();
            objRow["description"] = "Total";
            // The total is written as text with two decimals and the current culture's separators,
            // for example 12,345.60, not as a decimal like the other rows.
            objRow["total"] = totalPaymentType.ToString("n2");
            objData.Tables[0].Rows.Add(objRow);

            return objData;

        }

        /// <summary>
        /// Seleciona total de valores de compras em um determinado período, agrupando o valor pelo tipo de pagamento
        /// </summary>
        /// <param name="lngCompanyID"></param>
        /// <param name="intYear"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTotalPaymentType(long lngCompanyID, int intYear)
        {
            List<object> arrParameters = new List<object>();
            // This is the yearly counterpart of the monthly payment-type report, with the same
            // columns and closing row.
            string sqlCommand = "select pt.description, (SUM(p.total_value)-SUM(discount)) as total";
            sqlCommand += " from purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            sqlCommand += "  left join company c on c.id = p.company_id  left join paymant_type pt on pt.id = p.paymant_type_id";
            sqlCommand += " where";
            if (lngCompanyID != -1)
            {
                sqlCommand = sqlCommand + " p.company_id = " + lngCompanyID.ToString() + " and ";
            }
            // Only the payment year and the paid status filter here, after the optional profile
            // id.
            sqlCommand += " EXTRACT(YEAR from (p.paymant_date)) = ? and p.status=?";
            arrParameters.Add(intYear);
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            sqlCommand += " group by pt.description, pt.id";
            sqlCommand += " order by pt.description";

            DataSet objData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());


            decimal totalPaymentType = 0;
            foreach (DataRow row in objData.Tables[0].Rows)
            {
                totalPaymentType += Convert.ToDecimal(row["total"]);
            }

            DataRow objRow = objData.Tables[0].NewRow();
            objRow["description"] = "Total";
            // The closing row holds the yearly sum as "n2" text, matching the monthly version.
            objRow["total"] = totalPaymentType.ToString("n2");
            objData.Tables[0].Rows.Add(objRow);

            return objData;

        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Purchase Update(Purchase objPurchase) 
        {
            // This wrapper lets binding tools call the instance Update and receive the same object
            // back.
            objPurchase.Update();
            return objPurchase;
        }
        
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Purchase Insert(Purchase objPurchase) 
        {
            // The object passed in is returned after the instance Insert runs, so any values
            // Insert sets on it are visible to the caller.
            objPurchase.Insert();
            return objPurchase;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Purchase objPurchase)
        {
            // This wrapper delegates to the instance Delete and returns nothing.
            objPurchase.Delete();
        }

        public static Purchase SelectByOldPurchaseID(long lngOldProductID)
        {
            // A new instance is always returned. The parameter named as a product id is bound to
            // old_purchase_id.
            Purchase objPurchase = new Purchase();
            // No profile filter applies here.
            objPurchase.SelectInternal("select * from purchase where old_purchase_id=?", lngOldProductID);
            return objPurchase;
        }

        /// <summary>
        /// Altera o código de todas as compras deste cliente para o
        /// cliente passado na função
        /// </summary>
        /// <param name="lngOldCustomerID"></param>
        /// <param name="lngNewCustomerID"></param>
        public static void ChangeCustomerID(long lngOldCustomerID, long lngNewCustomerID)
        {
            // The new id is bound first and the old id second, matching the order of the two ?
            // markers. Every purchase of the old customer moves, whatever its status or profile.
            string strQuery = "Update Purchase set customer_id =? where customer_id=?";
            DataObjectRow.ExecuteNonQuery(strQuery, lngNewCustomerID, lngOldCustomerID);
        }

        /// <summary>
        /// Busca o número de registros encontrados a partir da string passada como parametro
        /// </summary>
        /// <param name="strFindExpression"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFindWithoutCustomer(string strFindExpression,int intStatus,bool blnHideCanceled)
        {
            List<object> arrParameters = new List<object>();

            // Only purchase fields are searched, because there is no customer row to join.
            string[] arrFields = { 
                                                                   "p.id",                                          
                                                                   "p.start_email",
                                                                   "p.purchase_date"
                                                               };

            // The email typed at purchase start is exposed as the column email in place of
            // customer data, and the deadline comes from the payment type.
            string sqlCommand = " select p.*,p.Start_Email as email,pt.deadline\r\n                               from purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }

            // A purchase counts as without customer when customer_id is null or 0 or below. The
            // search condition is joined with AND to that test.
            sqlCommand +=" left join paymant_type pt on (pt.id=p.paymant_type_id)\r\n                               where (p.customer_id<=0 or p.customer_id is null ) and " + SQLFormat.SuperLike(arrFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            
            // Status and cancel filters follow the same rules as SelectByCustomerID, with values
            // formatted into the text.
            if (intStatus >= 0)
            {
                sqlCommand += string.Format("   AND p.status={0}", intStatus);

            }
            if (blnHideCanceled)
            {
                sqlCommand += string.Format("   AND p.status<>{0}", (int)Constants.EnumPurchaseStatus.CANCELADO);
            }

            // The rows come back newest id first.
            sqlCommand += " order by p.id desc ";
            
            return SoftwareErpDataObjectRow.DataSource(sqlCommand,arrParameters.ToArray());
        }

        /// <summary>
        /// Cancela as outras vendas que esteja no mesmo grupo e que esteja com o mesmo
        /// cliente e dentro do range de tempo indicado
        /// </summary>
        /// <param name="lngPurchaseID"></param>
        /// <param name="tsRange"></param>
        public static void CancelPurchasesSameGroupKey(long lngPurchaseID,TimeSpan tsRange)
        {
            // Loads the reference purchase, whose group key, customer and id drive the update.
            Purchase objPurchase = new Purchase(lngPurchaseID);

            // An empty key, including a null column read as an empty string, leaves every purchase
            // untouched.
            if (objPurchase.GroupKey == string.Empty)
            {
                return;
            }

            // The window is centred on the current time, not on the reference purchase's date. For
            // example, a range of 2 hours spans from two hours ago to two hours from now, with
            // both ends exclusive.
            DateTime dtStart = DateTime.Now - tsRange;
            DateTime dtEnd = DateTime.Now + tsRange;

            StringBuilder objSql = new StringBuilder();
            // The cancelled status is formatted into the SET clause, and all other values are
            // bound.
            objSql.Append(" UPDATE Purchase set status=").Append((int)Constants.EnumPurchaseStatus.CANCELADO);
            // The ? markers take, in order, window start, window end, customer id, the paid status
            // to spare and the reference id to spare.
            objSql.Append(" WHERE ( purchase_date > ? AND purchase_date < ? AND customer_id = ? AND status <> ? AND id <> ? ) ");

            // blnOR is set once the first condition has been written, so " OR " goes only between
            // conditions.
            bool blnOR = false;

            
            StringBuilder objWhere = new StringBuilder();
            // Example: ";4;7;" splits into "", "4", "7", "". The empty parts are skipped and the
            // rest produce two group_key conditions joined by OR.
            string[] arrGroups = objPurchase.GroupKey.Split(';');
            // If the key holds only separators, for example ";;", no condition is written and the
            // update then cancels every other unpaid purchase of the customer in the window,
            // whatever its group.
            foreach (string strGroupID in arrGroups)
            { 
                //Hotel não pode ter redundância
                if (strGroupID == "19")
                {
                    // Group id "19" discards any conditions already written and the loop stops.
                    // The clause then becomes " 1=2 ", which no row satisfies, so nothing is
                    // cancelled.
                    objWhere.Clear();
                    objWhere.Append(" 1=2 ");
                    break;
                }

                // Empty parts from leading, trailing or doubled separators are skipped.
                if (strGroupID == string.Empty)
                {    
                    continue;
                }

                // A separator is written only once an earlier condition exists.
                if (blnOR)
                {
                    objWhere.Append(" OR ");
                }

                blnOR = true;

                

                objWhere.Append(" ( ");
                // The id is wrapped in semicolons so that id 3 does not match a key containing
                // ";13;". This relies on stored keys using ';' on both sides of each id.
                objWhere.Append(SQLFormat.Like("group_key", ";" + strGroupID + ";", true, true));
                objWhere.Append(" ) ");
            }

            // The group condition is added only if at least one was built.
            if (objWhere.Length > 0)
            {
                objSql.Append("  AND ( ");
                objSql.Append(objWhere);
                objSql.Append(" ) ");
            }

            // Parameter order matches the five ? markers in the WHERE clause. The group conditions
            // come from SQLFormat.Like and add no parameters.
            DataObjectRow.ExecuteNonQuery(objSql.ToString(),dtStart,dtEnd,objPurchase.CustomerID,(int)Constants.EnumPurchaseStatus.PAGO,objPurchase.ID);
        }

        /// <summary>
        /// Seleciona todas as compras com mais de 5 minutos sem tipo de pagamento
        /// </summary>
        /// <returns></returns>
        internal static List<Purchase> SelectIncompletePurchases(Constants.EnumPurchaseStatus udtStatus, bool blnOnlyNotNotifiedPurchases)
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = " SELECT p.* \r\n                               FROM purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // A purchase is incomplete when it has the given status, was created before the cutoff
            // and has no payment type, null or 0 or below.
            sqlCommand +="\r\n                               WHERE p.status=? and p.purchase_date < ? and \r\n                                ( (p.paymant_type_id is null) or  ( paymant_type_id <= 0 ) ) ";
            arrParameters.Add((int)udtStatus);
            // The cutoff is five minutes before now, so purchases still being filled in are left
            // alone.
            arrParameters.Add(DateTime.Now.AddMinutes(-5));
            // When requested, purchases already flagged as notified are skipped. Null counts as
            // not notified.
            if (blnOnlyNotNotifiedPurchases)
            {
                sqlCommand += " and ( p.notified_incomplete_purchase=? or p.notified_incomplete_purchase is null ) ";
                arrParameters.Add(false);
            }

            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }

        /// <summary>
        /// Seleciona as compras sem cliente
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Purchase> SelectPurchasesWithoutCustomer(Constants.EnumPurchaseStatus udtStatus, bool blnOnlyNotNotifiedPurchases)
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = " select p.*\r\n                               from purchase p  ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The purchase must have the given status, be older than the cutoff and have no
            // customer, null or 0 or below.
            sqlCommand += "     where p.status=? and p.purchase_date < ? and (p.customer_id<=0 or p.customer_id is null )  ";
            arrParameters.Add((int)udtStatus);
            // The five-minute cutoff matches SelectIncompletePurchases.
            arrParameters.Add(DateTime.Now.AddMinutes(-5));
            if (blnOnlyNotNotifiedPurchases)
            {
                sqlCommand += " and ( p.notified_incomplete_purchase=? or p.notified_incomplete_purchase is null ) ";
                arrParameters.Add(false);
            }

            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }
        
        /// <summary>
        /// Seleciona todos os pagamentos que estão aguardando pagamento e que esteja
        /// de acordo com a forma de pagamento passada e entre um determinado limite de dias
        /// </summary>
        /// <param name="strPaymentType"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public static List<Purchase> SelectPurchasesWaitingPayment(string strPaymentType, DateTime dtStart,DateTime dtEnd)
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = " SELECT p.* \r\n                               FROM purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The inner join drops purchases without a payment type, and status is bound to
            // awaiting payment.
            sqlCommand += "  inner join paymant_type pt on (pt.id=p.paymant_type_id )\r\n" +
                          "                               WHERE p.status=? \r\n                           ";
            arrParameters.Add((int)Constants.EnumPurchaseStatus.AGUARDANDO_PAGAMENTO);
            // The payment type is matched by its string_config containing "type=" followed by
            // strPaymentType, built with SQLFormat.Like.
            sqlCommand += " and ( " + SQLFormat.Like("pt.string_config","type=" + strPaymentType, true, true) + " )";
            // Both ends of the date range are inclusive.
            sqlCommand += " and p.purchase_date >= ? and p.purchase_date <= ?";
            arrParameters.Add(dtStart);
            arrParameters.Add(dtEnd);

            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }


        /// <summary>
        /// Seleciona todas as compras aguardando pagamento ou em análise cujo
        /// vencimento, somado ao prazo do tipo de pagamento, já tenha se passado,
        /// ou cujo tipo de pagamento não possua prazo.
        /// </summary>
        /// <returns></returns>
        public static List<Purchase> SelectBacklogs()
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = " select p.*\r\n                               from purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The left join keeps purchases without a payment type, whose null deadline then
            // satisfies the last condition.
            sqlCommand += " left join paymant_type pt on (pt.id=p.paymant_type_id)\r\n                               where ";
            // Example: maturity at 10:00 with a deadline of 60 minutes becomes a backlog after
            // 11:00. A null maturity with a non-null deadline never matches, because the sum is
            // null.
            sqlCommand += string.Format("    ( p.status={0} OR p.status={1}  ) AND( ( (p.maturity+ pt.deadline*'1 minutes'::interval)<? ) or ( pt.deadline is null ) ) ", (int)Constants.EnumPurchaseStatus.AGUARDANDO_PAGAMENTO, (int)Constants.EnumPurchaseStatus.EM_NEGOCIACAO);
            arrParameters.Add(DateTime.Now);
            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }

        /// <summary>
        /// Seleciona compras que estão aguardando pagamento, paga a partir de um tipo de pagamento 
        /// passado e em um determinado limite de tempo
        /// </summary>
        /// <param name="lngPaymentTypeID"></param>
        /// <param name="dtLimit"></param>
        /// <param name="intMonthsCount"></param>
        /// <returns></returns>
        internal static List<Purchase> SelectPurchasesWaitingPayment(long lngPaymentTypeID, DateTime dtLimit, int intMonthsCount)
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = " SELECT p.* \r\n                               FROM purchase p ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The ? markers bind status, false for not notified, the payment type id, the upper
            // date limit and the lower date limit, in that order.
            sqlCommand += "\r\n                               WHERE p.status=? \r\n                            and  ( p.notified_waiting_paymant=? or  notified_waiting_paymant is null ) \r\n                            and  (p.paymant_type_id = ? and p.purchase_date<= ? ) and p.purchase_date>?";
            arrParameters.Add((int)Constants.EnumPurchaseStatus.AGUARDANDO_PAGAMENTO);
            arrParameters.Add(false);
            arrParameters.Add(lngPaymentTypeID);
            arrParameters.Add(dtLimit);
            // The window is (dtLimit minus intMonthsCount months, dtLimit], exclusive below and
            // inclusive above. For example, intMonthsCount 2 covers the two months ending at
            // dtLimit.
            arrParameters.Add(dtLimit.AddMonths((-1 * intMonthsCount)));

            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }

        /// <summary>
        /// Altera o status de todas as compras que estão implementar para o próximo status
        /// caso tenha passado a data
        /// </summary>
        /// <param name="dtLimitDate"></param>
        /// <param name="udtPrevStatus"></param>
        /// <param name="udtNextStatus"></param>
        public static void ChangePurchasesStatus(DateTime dtLimitDate, Constants.EnumPurchaseStatus udtPrevStatus, Constants.EnumPurchaseStatus udtNextStatus)
        {
            // Every purchase in the previous status whose maturity is before the limit moves to
            // the next status in one statement. A null maturity never qualifies.
            string sqlCommand = "UPDATE purchase SET status = ? \r\n" +
                                "                                WHERE  maturity <? and status=?  ";
            Purchase objPurchase = new Purchase();
            // The throwaway instance only supplies the inherited executor. The values follow the
            // placeholder order: new status, limit, previous status.
            objPurchase.InternalExecuteNonQuery(sqlCommand, (int)udtNextStatus, dtLimitDate, (int)udtPrevStatus);
        }
        
        /// <summary>
        /// Seleciona todas as vendas que foram realizadas nos últimos dois meses e que são com
        /// cartão de crédito.
        /// </summary>
        /// <param name="udtStatus"></param>
        /// <param name="blnOnlyNotNotifiedPurchases"></param>
        /// <returns></returns>
        internal static List<Purchase> SelectTodayPurchasesCaptured(Constants.EnumPurchaseStatus udtStatus, bool blnOnlyNotNotifiedPurchases)
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = "select p.*\r\n" +
                              "                              from purchase p ";
             if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The payment type id is fixed at 2 in the text. Purchases that already have a
            // purchase_visanet row are excluded.
            sqlCommand += "  where  p.status = ? and p.paymant_type_id=2 and p.purchase_Date > ?" + 
                "  and p.id not in (select x.purchase_id from purchase_visanet x)";
            arrParameters.Add((int)udtStatus);
            // Only purchases made in the last two months, counted from now, are considered.
            arrParameters.Add(DateTime.Now.AddMonths(-2));
            if (blnOnlyNotNotifiedPurchases)
            {
                sqlCommand += " and ( p.notified_incomplete_purchase=? or p.notified_incomplete_purchase is null ) ";
                arrParameters.Add(false);
            }

            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }

        /// <summary>
        /// Seleciona as compras que não possuem registros de venda de bilhete aéreo
        /// 
        /// Usado para gerar o relatório de checking das vendas de bilhete aéreo.
        /// </summary>
        /// <returns></returns>
        public static List<Purchase> SelectPurchasesWithoutTicketSale(DateTime startDate, long lngCompanyID)
        {
            List<object> arrParameters = new List<object>();
            string sqlCommand = " select p.*\r\n                               from purchase p  ";
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }
            // The purchase must be paid, have purchase_type 0, have release_ticket_sale not true
            // (a null fails this test) and be paid on or after startDate. Purchases that already
            // have a ticket_sale row are excluded.
            sqlCommand += "    where p.status=?  and p.purchase_type = ?" +
	"  and p.release_ticket_sale<>?  and p.paymant_date >= ? and p.id  not in " +
    " (select ts.purchase_id from ticket_sale ts)  ";
            // Values follow the marker order: paid status, type 0, true, start date.
            arrParameters.Add((int)Constants.EnumPurchaseStatus.PAGO);
            arrParameters.Add(0);
            arrParameters.Add(true);
            arrParameters.Add(startDate);

            // A company id of 0 or below means all companies. A positive id is formatted into the
            // text.
            if (lngCompanyID > 0)
            {
                sqlCommand += " and company_id= " + lngCompanyID.ToString();
            }
            return new Purchase().SelectInternal(new List<Purchase>(), sqlCommand, arrParameters.ToArray()) as List<Purchase>;
        }
        
    
        /// <summary>
        /// Cria relatório de compras aprovadas que contem tracker e que de acordo com
        /// o filtro baseado no combo de data.
        /// </summary>
        /// <param name="lngCompany"></param>
        /// <param name="intYear"></param>
        /// <param name="intMonth"></param>
        /// <param name="intStatus"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToTrackerReport(long lngCompany, int intYear, int intMonth , int intStatus)
        {
            List<object> arrParameters = new List<object>();
            // The net amount, total minus discount, is returned with the raw tracker text, which
            // is parsed after the query.
            string sqlCommand = "SELECT p.id,p.tracker , p.total_value - p.discount as total\r\n" +
                                "                                FROM purchase p ";
            if(SoftwareErpDataObject.ProfileID > 0)
            {
                sqlCommand += " inner join rel_profile_company  rpc on (rpc.company_id=p.company_id and rpc.profile_id=? ) ";
                arrParameters.Add(SoftwareErpDataObject.ProfileID);
            }

            // The year and month are bound on the left of each comparison, against date parts of
            // purchase_date built by SQLFormat.DatePart.
            sqlCommand += "\r\n" +
                                "                                WHERE ?=" + (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year,"p.purchase_date")) + 
                                "   AND     ?=" + (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month,"p.purchase_date"));
           
            arrParameters.Add(intYear);
            arrParameters.Add(intMonth);
            
            // The company filter applies only to positive ids.
            if (lngCompany > 0)
            {
                sqlCommand += "   AND     ?=p.company_id";
                arrParameters.Add(lngCompany);                
            }
            
            // The status filter applies only to positive values, so status 0 cannot be selected
            // alone here.
            if (intStatus > 0)
            {
                sqlCommand += "   AND     ?=p.status";
                arrParameters.Add(intStatus);
            }


            // Cancelled purchases are hidden unless the cancelled status itself is requested. In
            // that case only cancelled purchases are returned.
            if (intStatus != (int)Constants.EnumPurchaseStatus.CANCELADO)
            {
                sqlCommand += "   AND     ?<>p.status";
                arrParameters.Add((int)Constants.EnumPurchaseStatus.CANCELADO);
            }
            
            sqlCommand += " ORDER BY ID DESC";

            DataSet dsData = SoftwareErpDataObjectRow.DataSource(sqlCommand, arrParameters.ToArray());

            // The six untyped columns are string columns, filled per row from the tracker text.
            dsData.Tables[0].Columns.Add("UrlReferencia");
            dsData.Tables[0].Columns.Add("UrlReferenciaSite");
            dsData.Tables[0].Columns.Add("UrlReferenciaWords");

            dsData.Tables[0].Columns.Add("UrlEntrada");
            dsData.Tables[0].Columns.Add("UrlEntradaSite");
            dsData.Tables[0].Columns.Add("UrlEntradaWords");

            // The value runs from "urlEntrada = " to the next semicolon. The label match is
            // case-sensitive, and without a closing ';' nothing is captured.
            Regex regUrlEntrada = new Regex(@"urlEntrada \= (?<value>[^\;]+);");
            Regex regUrlReferencia = new Regex(@"urlReferencia \= (?<value>[^\;]+);");
            // The site is the text between the http scheme prefix and the next slash, and the
            // words are everything after that slash. Values without that prefix or without a slash
            // after the host leave both columns empty.
            Regex regurl = new Regex(@"http\:\/\/(?<site>[^\/]+)\/(?<word>[\w\W]+)");

            foreach (DataRow row in dsData.Tables[0].Rows)
            {
                string strTracker = string.Empty;
                
                // A null tracker is treated as an empty string, so the patterns simply fail to
                // match.
                if (row["tracker"] != DBNull.Value)
                {
                    strTracker = row["tracker"].ToString();
                }

                // The entry URL is stored first and then split into site and words when the
                // pattern matches.
                Match objMatch = regUrlEntrada.Match(strTracker);
                if (objMatch.Success)
                {
                    row["UrlEntrada"] = objMatch.Groups["value"].ToString();
                    // objMatch is reused for the split. The referrer step below assigns it again,
                    // so the reuse has no effect there.
                    objMatch =  regurl.Match(row["UrlEntrada"].ToString());
                    if(objMatch.Success)
                    {
                        row["UrlEntradaSite"] = objMatch.Groups["site"].ToString();
                        row["UrlEntradaWords"] = objMatch.Groups["word"].ToString();    
                     
                    }
                }
                // The referrer segment is parsed independently, so a tracker may yield one, both
                // or neither URL.
                objMatch = regUrlReferencia.Match(strTracker);
                if (objMatch.Success)
                {
                    row["UrlReferencia"] = objMatch.Groups["value"].ToString();

                    objMatch = regurl.Match(row["UrlReferencia"].ToString());
                    if (objMatch.Success)
                    {
                        row["UrlReferenciaSite"] = objMatch.Groups["site"].ToString();
                        row["UrlReferenciaWords"] = objMatch.Groups["word"].ToString();
                    }
                }
            }

            // The rows keep the query's id-descending order, now with the six parsed URL columns
            // filled where possible.
            return dsData;
        }
       
    }

}
