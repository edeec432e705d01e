/*
 * Maps one row of the purchase_paypal table, which ties a purchase to a token, a payer id and a
 * confirmed flag. It also wraps the base class's select, insert, update and delete so data-source
 * controls can bind to them. The static selectors build SQL with positional ? parameters, and
 * their arguments must follow the placeholders in order. Some selectors join purchase and customer
 * to filter by status, payment type, date or search text. UnionPaypalPurchases moves the rows of a
 * customer's recent cancelled purchases onto one purchase, which is why SelectByPurchaseID returns
 * a list.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace SoftwareERP.Lib.DataObjects
{
	/// <summary>
	/// Summary description for PurchasePaypal.
	/// </summary>
	[DataObjectAttribute()]
	public class PurchasePaypal : DataObject
	{
		public PurchasePaypal()
			: base("purchase_paypal", null){}

		/// <summary>
		/// This constructor chains to the empty one, then loads the row whose id matches; the ? is
		/// filled from lngID.
		/// </summary>
		public PurchasePaypal(long lngID)
			: this()
		{
			SelectInternal("SELECT * FROM purchase_paypal WHERE id=?", lngID);
		}

		public long ID
		{
			get{
				// There is no DBNull check here or in PurchaseID: if the column holds DBNull,
				// Convert.ToInt64 throws InvalidCastException instead of giving 0.
				return Convert.ToInt64(this["ID"]);
			}
			set{
				this["ID"] = value;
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

		public string Token{
			get{
                // DBNull becomes an empty string here and in PayerID, so callers cannot tell a
                // missing value from an empty one.
                if (this["token"] == DBNull.Value)
                {
                    return string.Empty;
                }
				return Convert.ToString(this["token"]);
			}
			set{
				this["token"] = value;
			}
		}

		public string PayerID{
			get{
                if(this["payerid"] == DBNull.Value)
                {
                    return string.Empty;
                }
				return Convert.ToString(this["payerid"]);
			}
			set{
				this["payerid"] = value;
			}
		}

		public bool Confirmed{
			get{
                // DBNull reads as false, the same as a row whose flag is false.
                if (this["confirmed"] == DBNull.Value)
                {
                    return false;
                }
				return Convert.ToBoolean(this["confirmed"]);
			}
			set{
				this["confirmed"] = value;
			}
		}

		public override DataObject CreateNew(){
			return new PurchasePaypal();
		}

		/// <summary>
		/// Both properties build a new array on every get, and ID is listed as both read-only and
		/// the primary key.
		/// </summary>
		protected override string[] ReadOnlyFields
		{
			get{
				return new string[]{"ID"};
			}
		}

		protected override string[] PrimaryKeyFields
		{
			get{
				return new string[]{"ID"};
			}
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectAll(){
			string strSQL = "select * from purchase_paypal";
			DataSet datSet = SoftwareErpDataObjectRow.DataSource(strSQL);
			return datSet;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<PurchasePaypal> SelectByID(long lngID){
			// The result is a list that is empty or holds the one row with that id.
			string strSQL = "select * from purchase_paypal where id=?";
			return new PurchasePaypal().SelectInternal(new List<PurchasePaypal>(), strSQL, lngID) as List<PurchasePaypal>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<PurchasePaypal> SelectByObject(object objPurchasePaypal){
			// Convert.ToInt64 accepts a boxed number or a numeric string. A null argument converts
			// to 0 and so looks up id 0.
			return SelectByID(Convert.ToInt64(objPurchasePaypal));
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByFind(string strFindExpression)
		{
			// -1 means no status filter, the same number as Constants.NONE.
			return SelectByFind(strFindExpression, -1);
		}

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression, int intStatus)
        {
			// These five customer columns and the find text go to SQLFormat.SuperLike with the OR
			// and AND settings, and its result becomes the where clause.
			string[] strFields = { "c.name", "c.email", "c.state", "c.city", "c.telephone"  };
			string strSQL = string.Format(@"select p.id as PurchaseID,p.purchase_date,p.status,c.name as customer_name ,pv.* 
                              from purchase p inner join customer c on(c.id = p.customer_id) 
                                              inner join  purchase_paypal pv on(pv.purchase_id = p.id) 
                              where {0}", SQLFormat.SuperLike(strFields, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));


            // Only a status of 0 or more adds both the status test and payment type 2. Without it,
            // any purchase that has a purchase_paypal row matches, whatever its payment type. Both
            // branches sort by purchase id, highest first.
            if (intStatus > -1)
            {
                strSQL += " and p.status = ? and p.paymant_type_id=2 \r\n                            order by p.id desc ";
                return SoftwareErpDataObjectRow.DataSource(strSQL, intStatus);
            }
            strSQL += " order by p.id desc ";
            return SoftwareErpDataObjectRow.DataSource(strSQL);
            
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PurchasePaypal> SelectPurchasesNotCaptured(Constants.EnumPurchaseStatus udtStatus, bool blnOnlyNotNotifiedPurchases)
        {
            // The parameters bind in this order: status, captured set to false, and a cutoff two
            // months before now. The notified branch adds a fourth, false.
            string strSQL = "select pv.*\r\n                              from purchase p inner join  purchase_paypal pv on(pv.purchase_id = p.id) \r\n                              where  p.status = ? and pv.captured=? and p.paymant_type_id=2 and p.purchase_Date > ?  ";

            // With the flag set, purchases whose notified_incomplete_purchase is false or null are
            // kept and those marked true are dropped.
            if (blnOnlyNotNotifiedPurchases)
            {
                strSQL += " and ( p.notified_incomplete_purchase=? or p.notified_incomplete_purchase is null ) ";
                return new PurchasePaypal().SelectInternal(new List<PurchasePaypal>(), strSQL, (int)udtStatus, false, DateTime.Now.AddMonths(-2), false) as List<PurchasePaypal>;
            }
            else
            {
                return new PurchasePaypal().SelectInternal(new List<PurchasePaypal>(), strSQL, (int)udtStatus, false, DateTime.Now.AddMonths(-2)) as List<PurchasePaypal>;
            }
        }

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static void Update(PurchasePaypal objPurchasePaypal){
			objPurchasePaypal.Update();
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static void Insert(PurchasePaypal objPurchasePaypal){
			objPurchasePaypal.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(PurchasePaypal objPurchasePaypal){
			objPurchasePaypal.Delete();
		}

        /// <summary>
        /// This returns a list because UnionPaypalPurchases can leave several purchase_paypal rows
        /// on one purchase.
        /// </summary>
        public static List<PurchasePaypal> SelectByPurchaseID(long lngPurchaseID)
        {
            PurchasePaypal objPurchasePaypal = new PurchasePaypal();

            return (List<PurchasePaypal>)objPurchasePaypal.SelectInternal(new List<PurchasePaypal>(), "SELECT * FROM purchase_paypal WHERE purchase_id=?", lngPurchaseID);
        }

        /// <summary>
        /// Unifica todas as compras feitas pelo paypal em uma unica venda do cliente que esta efetuando o download.
        /// isto se faz necessario pois algumas compras param de funcionar.
        /// </summary>
        internal static void UnionPaypalPurchases(long lngPurchaseID)
        {
            // The target purchase is loaded only to read its CustomerID for the subquery.
            Purchase objPurchase = new Purchase(lngPurchaseID);

            string strSQL = @"UPDATE purchase_paypal SET  purchase_id=? 
                WHERE ID IN ( SELECT PV.ID FROM purchase p inner join purchase_paypal pv on (pv.purchase_id=p.id)
                                WHERE p.status = ? AND p.customer_id = ? AND p.purchase_date>= ? ) ";

            // The arguments follow the placeholders: the target id, CANCELADO (3), the customer,
            // and a cutoff five days before now. Every purchase_paypal row of that customer's
            // cancelled purchases in the window gets its purchase_id set to the target. If there
            // are none, no rows change.
            DataObjectRow.ExecuteNonQuery(strSQL, lngPurchaseID, (int)Constants.EnumPurchaseStatus.CANCELADO, objPurchase.CustomerID, DateTime.Now.AddDays(-5));

        }

        public static PurchasePaypal SelectByToken(string strToken)
        {
            PurchasePaypal objPaypalPurchase = new PurchasePaypal();
            // This returns the row whose token matches, cast from the base selector's
            // single-object result.
            return (PurchasePaypal)objPaypalPurchase.SelectInternal("SELECT * FROM purchase_paypal WHERE token=?", strToken);
        }

	}
}
