using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject]
    public class PurchaseDocument : DataObject
    {
        public PurchaseDocument(): base("purchase_document")
        {

        }
        public PurchaseDocument(long lngID) : this()
        { 
            SelectInternal("SELECT * FROM purchase_document WHERE id=?", lngID);
        }

        /// <summary>
        /// Com o ID = 0 indica uma compra nova.
        /// </summary>
        public long ID
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        
        /// <summary>
        /// Código da compra.
        /// </summary>
        public long PurchaseID
        {
            get { return Convert.ToInt64(this["purchase_id"]); }
            set { this["purchase_id"] = value; }
        }

        public long PaymentTypeId
        {
            get { return Convert.ToInt64(this["payment_type_id"]); }
            set { this["payment_type_id"] = value; }
        }

        /// <summary>
        /// Obtém o valor da compra
        /// </summary>
        public decimal Value
        {
            get { return DataConvert.ToDecimal(this["value"]); }
            set { this["value"] = value; }
        }

        /// <summary>
        /// Obtém o identifier da compra, usado na modalidade de pagamento boleto.
        /// </summary>
        public string Identifier
        {
            get { if (this["identifier"] == DBNull.Value) return string.Empty;  return Convert.ToString(this["identifier"]); }
            set { this["identifier"] = value; }
        }

        /// <summary>
        /// Obtém o OBS da compra
        /// </summary>
        public string Obs
        {
            get { if (this["obs"] == DBNull.Value) return string.Empty;  return Convert.ToString(this["obs"]); }
            set { this["obs"] = value; }
        }

        /// <summary>
        /// Obtém o status da compra
        /// </summary>
        public int Status
        {
            get { if (this["status"] == DBNull.Value) return 0; return Convert.ToInt32(this["status"]); }
            set { this["status"] = value; }
        }

        /// <summary>
        /// Obtém a data de encerramento do processo de pagamento
        /// Caso não esteja preenchida retorna a data mínima - DateTime.MinValue
        /// </summary>
        public System.DateTime PayDate
        {
            get { if (this["pay_date"] == DBNull.Value) return DateTime.MinValue;  return Convert.ToDateTime(this["pay_date"]); }
            set { this["pay_date"] = value; }
        }

        /// <summary>
        /// Obtém a data de criação da compra
        /// </summary>
        public System.DateTime CreateDate
        {
            get { if (this["create_date"] == DBNull.Value) return DateTime.MinValue;  return Convert.ToDateTime(this["create_date"]); }
            set { this["create_date"] = value; }
        }

        /// <summary>
        /// Obtém a data de vencimento da forma de pagamento.
        /// </summary>
        public System.DateTime Maturity
        {
            get { if (this["maturity"] == DBNull.Value) return DateTime.MinValue; return Convert.ToDateTime(this["maturity"]); }
            set { this["maturity"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new PurchaseDocument();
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

        public string TransactionXML
        {
            get { return ""; }
            set { }
        }

        #region Métodos Estáticos

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectAll()
        {
            return SoftwareErpDataObjectRow.DataSource("select * from purchase_document");
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PurchaseDocument> SelectByID(long lngID)
        {
            string strSQL = "select * from purchase_document where id=?";
            return new PurchaseDocument().SelectInternal(new List<PurchaseDocument>(), strSQL, lngID) as List<PurchaseDocument>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PurchaseDocument> SelectByObject(object objPurchaseDocument)
        {
            string strSQL = "select * from purchase_document where id=?";
            return new PurchaseDocument().SelectInternal(new List<PurchaseDocument>(), strSQL, Convert.ToInt64(objPurchaseDocument)) as List<PurchaseDocument>;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static void Update(PurchaseDocument objPurchaseDocument)
        {
            objPurchaseDocument.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static void Insert(PurchaseDocument objPurchaseDocument)
        {
            objPurchaseDocument.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PurchaseDocument objPurchaseDocument)
        {
            objPurchaseDocument.Delete();
        }
        #endregion

        public static List<PurchaseDocument> SelectByPurchaseID(long lngPurchaseID)
        {
            return new PurchaseDocument().SelectInternal(new List<PurchaseDocument>(), "SELECT * FROM purchase_document WHERE purchase_id=?",
                lngPurchaseID) as List<PurchaseDocument>;
        }

        /// <summary>
        /// Os documentos gerados antes no status 3 para o novo documento, pois não apareciam
        /// no programa de Gerenciamento de compras.
        /// </summary>
        /// <param name="lngPurchaseID"></param>
        internal static void UnionDocumentPurchases(long lngPurchaseID)
        { 
             Purchase purchase = new Purchase(lngPurchaseID);
            
             // Seta o purchaseId com o que esta atualmente em uso.
             DataObjectRow.ExecuteNonQuery(@"UPDATE purchase_document SET  purchase_id=? 
                WHERE ID IN ( SELECT PV.ID FROM purchase p inner join purchase_document pv on (pv.purchase_id=p.id)
                                WHERE p.status = ? AND p.customer_id = ? AND p.purchase_date>= ? ) ", lngPurchaseID, 
                                    (int)Constants.EnumPurchaseStatus.AGUARDANDO_PAGAMENTO, purchase.CustomerID, DateTime.Now.AddDays(-5));
        }

        public static PurchaseDocument SelectByTid(string strTid)
        {
            PurchaseDocument pd = new PurchaseDocument();
            pd.SelectInternal("SELECT * FROM purchase_document WHERE tid=?", strTid);
            return pd;
        }

        /// <summary>
        /// De acordo com a forma de pagamento e o período retorna as compras no sistema
        /// que estão pendentes de pagamento. Para processamento do número para facilitar
        /// baixa de pagamentos automática.
        /// </summary>
        /// <param name="paymentTypeId">Obtém PaymantType.PAYMANT_TYPE_BOLETO_BANCARIO por exemplo.</param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public static List<PurchaseDocument> SelectDocumentsWaitingPayment(long paymentTypeId, DateTime dtStart, DateTime dtEnd)
        {
            List<object> values = new List<object>();
            const string strSQLFromPurchase = @" SELECT pd.* 
                               FROM purchase p ";
            string strSQL = strSQLFromPurchase;
            strSQL += "  inner join paymant_type pt on (pt.id=p.paymant_type_id )";
            strSQL += "  inner join purchase_document  pd on(pt.id = pd.payment_type_id and p.id = pd.purchase_id)\r\n                               WHERE pt.id = ?   and  pd.status<>?  ";
            
            values.Add(paymentTypeId);
            values.Add((int)Constants.EnumPurchaseStatus.PAGO);
            strSQL += " and pd.maturity >= ? and pd.maturity <= ? order by p.id";
            values.Add(dtStart);
            values.Add(dtEnd);
            return new PurchaseDocument().SelectInternal(new List<PurchaseDocument>(), strSQL, values.ToArray()) as List<PurchaseDocument>;
        }
    }
}
