/*
 * Maps rows of purchase_visanet, which holds card-payment transaction data tied to a purchase, and
 * gives static queries over it. The properties read columns through the inherited indexer and turn
 * DBNull into a default: empty string, false, 0 or DateTime.MinValue. The search and not-captured
 * queries join purchase and paymant_type and filter on pt.string_config through
 * SQLFormat.SuperLike. UnionVisanetPurchases moves a customer's recent transaction rows onto one
 * purchase, and SelectByTid looks up a single transaction by its identifier.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

#endregion 

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Tabela de Dados do Visanet
    /// </summary>
    [DataObjectAttribute()]
    public class PurchaseVisanet : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Passes the table name purchase_visanet to the base class.
        /// </summary>
        public PurchaseVisanet() : base("purchase_visanet")
        { }//public PurchaseVisanet() : base("purchase_visanet")
        
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="lngID">ID</param>
        public PurchaseVisanet(long lngID):this()
        {
           // Loads one row by primary key through a bound ? parameter.
           SelectInternal("SELECT * FROM purchase_visanet WHERE id=?", new object[] { lngID });
        }//public PurchaseVisanet(long lngID):this()

        #region Propriedades
        public long ID
        {
            // Uses the upper-case "ID" key, the same spelling as ReadOnlyFields and
            // PrimaryKeyFields.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }//public long ID

        public long PurchaseID
        {
            // Links the transaction to a purchase; SelectByPurchaseID and UnionVisanetPurchases
            // rely on this column.
            get { return Convert.ToInt64(this["purchase_id"]); }
            set { this["purchase_id"] = value; }
        }//public long PurchaseID

        public string TransactionXML
        {
            get { return ""; }
            set {  }
        }//public string TransactionXML

        public string Tid
        {
            // DBNull reads as string.Empty, so callers can test for length instead of null.
            get { return (this["tid"]==System.DBNull.Value) ?string.Empty:Convert.ToString(this["tid"]); }
            set { this["tid"] = value; }
        }//public string Tid


        public string Ars
        {
            // Follows the same DBNull-to-empty rule as Tid.
            get { return (this["ars"] == System.DBNull.Value) ? string.Empty : Convert.ToString(this["ars"]); }
            set { this["ars"] = value; }
        }//public string Ars

        public bool Captured
        {
            // A NULL captured column reads as false, so such rows look uncaptured to callers.
            get { return (this["captured"] == System.DBNull.Value) ? false : Convert.ToBoolean(this["captured"]); }
            set { this["captured"] = value; }
        }//public bool Captured

        public int Parcels
        {
            // A NULL value reads as 0.
            get { return (this["parcels"] == System.DBNull.Value) ? 0 : Convert.ToInt32(this["parcels"]); }
            set { this["parcels"] = value; }
        }//public int Parcels

        public int Lr
        {
            // A NULL value reads as 0, so callers cannot tell it apart from a stored 0.
            get { return (this["lr"] == System.DBNull.Value) ? 0 : Convert.ToInt32(this["lr"]); }
            set { this["lr"] = value; }
        }//public int Lr


        public DateTime CaptureDate
        {
            // DateTime.MinValue marks a missing capture date; compare against it before using the
            // value.
            get { return (this["capture_date"] == System.DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(this["capture_date"]); }
            set { this["capture_date"] = value; }
        }//public DateTime CaptureDate
        
        
        #endregion

        #region Métodos da classe pai
        /// <summary>
        /// Lets base-class code create blank instances of this concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new PurchaseVisanet();
        }//public override DataObject CreateNew()
        
        /// <summary>
        /// lista de campos de somente leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // Only the key column is listed.
            get { return new string[] {"ID" }; }
        }//protected override string[] ReadOnlyFields
        /// <summary>
        /// lista de chaves primarias
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            // The primary key is the single column ID.
            get { return new string[] { "ID" }; }
        }//protected override string[] PrimaryKeyFields
        
        #endregion
        
        #region Métodos Staticos

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectAll()
        {
         
            // Returns every row, with no filter or ordering.
            System.Data.DataSet d = SoftwareErpDataObjectRow.DataSource("select * from purchase_visanet");
            return d;

        }//public static DataSet SelectAll()
        
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<PurchaseVisanet> SelectByID(long lngID)
        {
            string strSql;
            
            strSql = "select * from purchase_visanet where id=?";
            // Returns an empty list when the ID does not exist.
            return new PurchaseVisanet().SelectInternal(new List<PurchaseVisanet>(), strSql, new object[] { lngID }) as
                                                                                             List<PurchaseVisanet>;
            
        }//public static List<PurchaseVisanet> SelectByID(long lngID)
        
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<PurchaseVisanet> SelectByObject(object objPurchaseVisanet)
        {
            string strSql;
            
            strSql = "select * from purchase_visanet where id=?";
            // Convert.ToInt64 maps a null argument to 0, giving a query for id 0.
            return new PurchaseVisanet().SelectInternal(new List<PurchaseVisanet>(), strSql, new object[] { Convert.ToInt64(objPurchaseVisanet) }) as List<PurchaseVisanet>;
           
        }//public static List<PurchaseVisanet> SelectByObject(object objPurchaseVisanet)
        
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectByFind(string strFindExpression)
        {
            // Passes -1 as the status, so neither the status filter nor the payment-type filter is
            // applied.
            return SelectByFind(strFindExpression, -1);
         }//public static DataSet SelectByFind(string strFindExpression)

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectByFind(string strFindExpression, int intStatus)
        {

            // These are customer columns the search expression is matched against, not transaction
            // columns.
            string[] fields = new string[] { "c.name", "c.email", "c.state", "c.city", "c.telephone" };
            
            // The inner joins keep only purchases that have both a customer and a paymant_type
            // row. pv.* follows the aliased columns, so every transaction column is included.
            string sql = @"select p.id as PurchaseID,p.purchase_date,p.status,c.name as customer_name ,pv.* 
                              from purchase p inner join customer c on(c.id = p.customer_id) 
                                              inner join  purchase_visanet pv on(pv.purchase_id = p.id) 
                                              inner join  paymant_type pt on(p.paymant_type_id = pt.id) 
                              where " + SQLFormat.SuperLike(fields, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND);

            
            // Any value of 0 or more turns on the status filter; -1 or lower skips it.
            if (intStatus > -1)
            {   
                // Also limits the rows to payment types whose string_config matches the given type
                // text; this filter is added only together with the status filter.
                sql += " and p.status = ? and ( " + SQLFormat.SuperLike("pt.string_config", "type=Cielo type=EcommerceCielo", SQLFormat.EnumSQLLogic.OR) + " )";
                sql += " order by p.id desc ";
                // intStatus is the only bound parameter, matching the single ? in the appended
                // text.
                return SoftwareERP.Lib.DataObjects.SoftwareErpDataObjectRow.DataSource(sql, new object[] { intStatus });
            }//if (intStatus > -1)
            // Newest purchases first, for both paths.
            sql += " order by p.id desc ";  
            return SoftwareERP.Lib.DataObjects.SoftwareErpDataObjectRow.DataSource(sql);
           
        }//public static DataSet SelectByFind(string strFindExpression, int intStatus)


        /// <summary>
        /// Busca as transacoes ainda nao capturadas dos ultimos dois meses
        /// </summary>
        /// <param name="udtStatus">Status do pedido</param>
        /// <param name="blnOnlyNotNotifiedPurchases">Somente pedidos ainda nao notificados</param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<PurchaseVisanet> SelectPurchasesNotCaptured(Constants.EnumPurchaseStatus udtStatus,bool blnOnlyNotNotifiedPurchases)
        {
            // The placeholders are bound in order: status, captured (always false), and the
            // earliest purchase date, which is two months before the call.
            string strSql = @"select pv.*
                              from purchase p inner join  purchase_visanet pv on(pv.purchase_id = p.id) 
                                              inner join  paymant_type pt on(pt.id = p.paymant_type_id)
                              where  p.status = ? and pv.captured=? and p.purchase_Date > ?  and " + SQLFormat.SuperLike("pt.string_config", "type=Cielo type=EcommerceCielo", SQLFormat.EnumSQLLogic.OR);
            
            if (blnOnlyNotNotifiedPurchases)
            {
                // Treats a NULL notification flag the same as false, so purchases never marked are
                // included.
                strSql += " and ( p.notified_incomplete_purchase=? or p.notified_incomplete_purchase is null ) ";

                // Passes a fourth value, false, for the extra placeholder just appended.
                return new PurchaseVisanet().SelectInternal(new List<PurchaseVisanet>(), strSql,
                        (int)udtStatus,false, DateTime.Now.AddMonths(-2),false) 
                                                                as
                                                                List<PurchaseVisanet>;
            }

            // Binds only the three values that match the base query.
            return new PurchaseVisanet().SelectInternal(new List<PurchaseVisanet>(), strSql,
                        (int)udtStatus ,false, DateTime.Now.AddMonths(-2)) 
                                                as
                                                List<PurchaseVisanet>;


        }//public static List<PurchaseVisanet> SelectPurchasesNotCaptured(Constants.EnumPurchaseStatus udtStatus,bool blnOnlyNotNotifiedPurchases)
        
        
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static void Update(PurchaseVisanet objPurchaseVisanet)
        {
            // Delegates to the inherited instance Update.
            objPurchaseVisanet.Update();
        }//public static void Update(PurchaseVisanet objPurchaseVisanet)
        
        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static void Insert(PurchaseVisanet objPurchaseVisanet)
        {
            // Delegates to the inherited instance Insert.
            objPurchaseVisanet.Insert();
        }//public static void Insert(PurchaseVisanet objPurchaseVisanet)
        
        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(PurchaseVisanet objPurchaseVisanet)
        {
            // Delegates to the inherited instance Delete.
            objPurchaseVisanet.Delete();
        }//public static void Delete(PurchaseVisanet objPurchaseVisanet)
        #endregion

        /// <summary>
        /// Busca purchasevisa pelo id ddo pedido
        /// </summary>
        /// <param name="lngPurchaseID">lngPurchaseID</param>
        /// <returns>Lista de objetos purchasevisa pertencentes ao pedido</returns>
        public static List<PurchaseVisanet> SelectByPurchaseID(long lngPurchaseID)
        {
            PurchaseVisanet objPurchasevisa = new PurchaseVisanet();
            // A purchase may have several transaction rows, so the result is a list, empty if
            // there are none.
            return objPurchasevisa.SelectInternal( new List<PurchaseVisanet>(),
                                                  "SELECT * FROM purchase_visanet WHERE purchase_id=?",
                                                  new object[] {lngPurchaseID}) as List<PurchaseVisanet>;
            
        }//public static List<PurchaseVisanet> SelectByPurchaseID(long lngPurchaseID)

        internal static void UnionVisanetPurchases(long lngPurchaseID)
        {
            // Loads the target purchase only to read its CustomerID.
            Purchase purchase = new Purchase(lngPurchaseID);

            // Repoints every transaction row of the same customer's purchases that are in Visanet
            // status and no older than five days. For example, for purchase 42 of customer 7, rows
            // of customer 7's qualifying purchases move to purchase 42.
            string strSQL = @"UPDATE purchase_visanet SET  purchase_id=? 
                WHERE ID IN ( SELECT PV.ID FROM purchase p inner join purchase_visanet pv on (pv.purchase_id=p.id)
                                WHERE p.status = ? AND p.customer_id = ? AND p.purchase_date>= ? ) ";
            // The arguments follow the ? order: new purchase_id, status code, customer ID, and the
            // date five days before the call.
            DataObjectRow.ExecuteNonQuery(strSQL,
                                          lngPurchaseID,
                                          (int)Constants.EnumPurchaseStatus.Visanet,
                                          purchase.CustomerID,
                                          System.DateTime.Now.AddDays(-5));
        }

        /// <summary>
        /// Busca transaxao pelo tid da mesma
        /// </summary>
        /// <param name="strTid">Transaction Identifier</param>
        /// <returns><see cref="PurchaseVisanet"/></returns>
        public static PurchaseVisanet SelectByTid(string strTid)
        {
            PurchaseVisanet oPurchaseVisanet = new PurchaseVisanet();
            // Passes the tid as a bound parameter; the same instance is returned whether or not a
            // row was found.
            oPurchaseVisanet.SelectInternal("SELECT * FROM purchase_visanet WHERE tid=?",strTid);
            return oPurchaseVisanet;
        }
    }//public class PurchaseVisanet : DataObject
}//namespace SoftwareERP.Lib.DataObjects
