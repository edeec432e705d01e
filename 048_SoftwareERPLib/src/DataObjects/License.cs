/*
 * Maps one row of the license table onto a License object whose typed properties read and write
 * columns through the DataObject base indexer, turning NULL into 0, false, DateTime.MinValue,
 * TimeSpan.Zero or an empty string on read. Most queries live in static methods. Some return raw
 * DataSets from SoftwareErpDataObjectRow.DataSource for data-bound reports, others return
 * List<License> by calling SelectInternal on a throwaway instance, and a few run bulk UPDATE or
 * DELETE statements through DataObjectRow.ExecuteNonQuery. Placeholders are bound by position, so
 * the order of the value list must match the order of the ? marks in the finished SQL text;
 * methods that build SQL piece by piece append each optional filter together with its value, and
 * -1 is the usual "no filter" marker. The DataObjectMethod attributes expose the static select,
 * insert, update and delete methods to ObjectDataSource-style data binding.
 */
using System;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
	/// <summary>
	/// Classe que encapsula licenses
	/// </summary>
	[DataObject]
	public class License: DataObject, IComparable<License> 
	{
		/// <summary>
		/// instancia um objeto license
		/// </summary>
		public License () : base ("LICENSE")
		{
		}

		/// <summary>
		/// instancia um objeto license
		/// </summary>
        public License(long lngLicenseID)
            : this()
		{
			// The this() call runs the base constructor with the LICENSE table name first; the row
			// is then loaded with the id bound to the single placeholder.
			SelectInternal("SELECT * FROM license WHERE id=?", lngLicenseID);
		}


		/// <summary>
		/// ID da licença
		/// </summary>
		public Int64 ID
		{
			// Has no DBNull check, unlike the nullable columns below, so reading it expects the
			// row to already hold an id; CompareTo relies on this value.
			get {return Convert.ToInt64(this["ID"]);}
			set {this["ID"]=value;}
		}


		/// <summary>
		/// ID do cliente
		/// </summary>
		public Int64  CustomerID
		{
            // A NULL customer reads as 0, but the setter stores whatever it is given, so writing 0
            // stores 0 rather than NULL; PurchaseID follows the same pattern.
            get { return (this["CUSTOMER_ID"] == System.DBNull.Value) ? 0 : Convert.ToInt64(this["CUSTOMER_ID"]); }
            set { this["CUSTOMER_ID"] = value; }
		}


		/// <summary>
		/// ID da compra
		/// </summary>
		public Int64  PurchaseID
		{
            get { return (this["PURCHASE_ID"] == System.DBNull.Value) ? 0 : Convert.ToInt64(this["PURCHASE_ID"]); }
            set { this["PURCHASE_ID"] = value; }
		}

		/// <summary>
		/// ID do produto
		/// </summary>
		public Int64 ProductID
		{
			// Read without a DBNull guard, so the column is expected to hold a product id whenever
			// this property is read.
			get {return Convert.ToInt64(this["PRODUCT_ID"]);}
			set {this["PRODUCT_ID"]=value;}
		}

		/// <summary>
		/// tempo permitido para o produto
		/// </summary>
		public Int32 Length
		{
            // Treats both DBNull and a null reference as 0; any other value goes through
            // Convert.ToInt32, so a stored number outside the Int32 range raises
            // OverflowException.
            get { return (this["length"] == System.DBNull.Value || this["length"] == null) ? 0 : Convert.ToInt32(this["length"]); }
            set { this["length"] = value; }
		}


		/// <summary>
		/// se está ativado
		/// </summary>
		public Boolean  Activated
		{
            // NULL reads as false, so an unset flag and an explicit false look the same to
            // callers.
            get { return (this["ACTIVATED"] == System.DBNull.Value) ? false : Convert.ToBoolean(this["ACTIVATED"]); }
            set { this["ACTIVATED"] = value; }
		}


		/// <summary>
		/// data de expiração
		/// </summary>
		public System.DateTime ExpirationDate
		{
			// NULL reads as DateTime.MinValue, so callers detect "no date" by comparing with
			// MinValue; LastAccessDate, StartDate and NotifiedExpiration use the same convention.
			get {return (this["EXPIRATION_DATE"]== System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(this["EXPIRATION_DATE"]);}
			set {this["EXPIRATION_DATE"]=value;}
		}


		/// <summary>
		/// Data do último acesso
		/// </summary>
		public System.DateTime LastAccessDate
		{
			get {return (this["LAST_ACCESS_DATE"]== System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(this["LAST_ACCESS_DATE"]);}
			set {this["LAST_ACCESS_DATE"]=value;}
		}


		/// <summary>
		/// Data da ativação
		/// </summary>
		public System.DateTime StartDate
		{
			get {return (this["START_DATE"] == System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(this["START_DATE"]);}
			set {this["START_DATE"]=value;}
		}


		/// <summary>
		/// Tempo de uso do produto até o momento
		/// </summary>
		public TimeSpan TotalUseTime
		{
            // The value is unboxed directly rather than converted, so the data layer must hand
            // back a boxed TimeSpan for this column; any other type throws InvalidCastException.
            get { return (this["TOTAL_USE_TIME"] == System.DBNull.Value || this["TOTAL_USE_TIME"] == null) ? TimeSpan.Zero : (TimeSpan)this["TOTAL_USE_TIME"]; }
            set { this["TOTAL_USE_TIME"] = value; }
		}

		/// <summary>
		/// Informações da configuração do cliente utilizadas na geração da licença
		/// </summary>
		public string LicenseParams
		{
			// Convert.ToString turns DBNull and null into an empty string, so this and the other
			// text properties never return null.
			get {return Convert.ToString(this["LICENSE_PARAMS"]);}
			set {this["LICENSE_PARAMS"]=value;}
		}


		/// <summary>
		/// Especificação do que foi licenciado
		/// </summary>
		public string SpecificationParams
		{
			get {return Convert.ToString(this["SPECIFICATION_PARAMS"]);}
			set {this["SPECIFICATION_PARAMS"]=value;}
		}


		/// <summary>
		/// Observações a respeito da licença
		/// </summary>
		public string Obs
		{
			get {return Convert.ToString(this["OBS"]);}
			set {this["OBS"]=value;}
		}


		/// <summary>
		/// Status da licença indicando se está normal, bloqueado temporariamente ou bloqueda definitivamente, 
		/// conforme os valores definidos em Constants.LicenseStatus.
		/// </summary>
		public int Status
		{
            // NULL reads as 0; otherwise the value goes through Convert.ToInt16 and is widened to
            // int, so a stored status outside -32768..32767 throws OverflowException.
            get { return (this["status"] == System.DBNull.Value) ? 0 : Convert.ToInt16(this["STATUS"]); }
            set { this["STATUS"] = value; }
		}

        /// <summary>
        /// Representa a última data em que o cliente foi notificado sobre o vencimento das suas licenças.
        /// </summary>
        public System.DateTime NotifiedExpiration
        {
            get { return (this["notified_expiration"] == System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(this["notified_expiration"]); }
            set { this["notified_expiration"] = value; }
        }

        /// <summary>
        /// Cria um novo objeto do tipo licence.
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            // Returns an empty, unsaved License tied to the LICENSE table through the
            // parameterless constructor.
            return new License(); 
        }

		/// <summary>
		/// Retorna a lista de campos somentes leituras da classe
		/// </summary>
        protected override string[] ReadOnlyFields
		{
			// Builds a new one-element array on each access, naming ID as the only read-only
			// field.
			get {return new string[]{"ID"};}
		}

		/// <summary>
		/// Retorna a lista de campos que compõe a chave composta da PK da tabela
		/// </summary>
		protected override string[] PrimaryKeyFields
		{
			// Declares ID as the sole key column, the same column the by-id queries filter on.
			get {return new string[]{"ID"};}
		}
		
		/// <summary>
		/// método que retorna um dataset contendo todas licenses
		/// </summary>
		/// <returns></returns>
		[DataObjectMethodAttribute(DataObjectMethodType.Select)]
		public static DataSet SelectAll()
		{
			// Unfiltered and unordered: every license row comes back in the DataSet.
			DataSet dsLicences=SoftwareErpDataObjectRow.DataSource("select * from license");						
			return dsLicences;
		}

        /// <summary>
        /// Seleciona todas as licenças pelo ID.
        /// </summary>
        /// <param name="lngID"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<License> SelectByID(long lngID)
        {
			
			string sql="select * from license where id=?";
            // The fresh License serves only to reach the instance SelectInternal, which fills the
            // supplied list; the as cast yields null if the returned object is not a
            // List<License>.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), sql, lngID) as System.Collections.Generic.List<License>;
        }

		/// <summary>
		/// método que retorna uma licença baseada em seu ID. 
		/// Chamado pelo controle MasterDetail para instanciar o objeto selecionado
		/// </summary>
        /// <param name="objLicense"></param>
		/// <returns></returns>
		[DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<License> SelectByObject(object objLicense)
		{
			string sql="select * from License where id=?";
            // Convert.ToInt64 accepts a boxed number or a numeric string from the binding control;
            // a null object converts to 0 and a non-numeric string throws FormatException.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), sql, Convert.ToInt64(objLicense)) as System.Collections.Generic.List<License>;
		}

        /// <summary>
        /// método que retorna um dataset contendo as licenses dos produtos que o cliente possui conforme seu ID
        /// </summary>
        /// <param name="lngCustomerID"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectByCustomerID(long lngCustomerID)
        {
            // The inner join keeps only licenses whose product row exists, and the aliases rename
            // columns to property-style names for binding; the single placeholder takes the
            // customer id.
            string strSQL = @" select prod.name as ProductName, l.id,
                               l.expiration_date as ExpirationDate,
                                l.last_access_date as LastAccessDate,
                                l.start_date as StartDate,
                                l.purchase_id as PurchaseID,
                               l.license_params as LicenseParams, l.activated,l.length 
                               from license l inner join product prod on(prod.id = l.product_id) 
                               where l.customer_id = ?";

            // Appended after the WHERE clause so the latest expiration date comes first.
            strSQL += " order by l.expiration_date desc ";
            return SoftwareErpDataObjectRow.DataSource(strSQL, lngCustomerID);            
        }

        /// <summary>
        /// Atualiza a licença.
        /// </summary>
        /// <param name="objLicense"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static void Update(License objLicense)
        {
            // Thin static wrappers let the data-binding layer call the instance Update, Insert and
            // Delete on the object it built.
            objLicense.Update();
        }

        /// <summary>
        /// Insere uma nova licença.
        /// </summary>
        /// <param name="objLicense"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static void Insert(License objLicense)
        {
            objLicense.Insert();
        }

        /// <summary>
        /// Apaga uma licença.
        /// </summary>
        /// <param name="objLicense"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(License objLicense)
        {
            objLicense.Delete();
        }

        /// <summary>
        /// Remove todas as licenças de uma determinada compra.
        /// </summary>
        /// <param name="lngPurchaseID"></param>
        internal static void RemoveFromPurchase(long lngPurchaseID)
        {
            // Removes every license of the purchase in one statement, without loading the objects
            // or calling Delete on each.
            DataObjectRow.ExecuteNonQuery("DELETE  FROM license WHERE purchase_id=?", lngPurchaseID);   
        }

        /// <summary>
        /// Seleciona as licenças pelos parâmetros informados.
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="lngCustomerID"></param>
        /// <param name="dtExpirationDate"></param>
        /// <param name="objLicenseParams"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectLicenseByParams(long lngProductID, long lngCustomerID, DateTime dtExpirationDate, System.Collections.Specialized.NameValueCollection objLicenseParams)
        {
            // An empty find string makes the full overload skip its free-text filter, leaving only
            // the product, customer, date, activation and parameter conditions.
            return SelectLicenseByParams(lngProductID, lngCustomerID, dtExpirationDate, objLicenseParams, String.Empty);
        }

		/// <summary>
		/// método que retorna um dataset contendo os IDs das licenses do cliente
		/// </summary>
		/// <returns></returns>
		[DataObjectMethodAttribute(DataObjectMethodType.Select)]
		public static DataSet SelectAllLicenseValues(long lngCustomerID)
		{
			// There is no ORDER BY, so the ids come back in whatever order the database returns.
			DataSet dsLicence=SoftwareErpDataObjectRow.DataSource("select id from License where customer_id=?", lngCustomerID);						
            DataRow dr = dsLicence.Tables[0].NewRow();
            // A synthetic row with id 0 is inserted ahead of the real ids; a customer with two
            // licenses yields three rows, the first holding 0.
            dr["id"] = 0;
            dsLicence.Tables[0].Rows.InsertAt(dr, 0);
			return dsLicence;
		}		

        /// <summary>
        /// Seleciona as licenças por parâmetros, pesquisando por uma expressão e pelos parâmetros informados
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="lngCustomerID"></param>
        /// <param name="dtExpirationDate"></param>
        /// <param name="objLicenseParams"></param>
        /// <param name="strFindParams"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectLicenseByParams(long lngProductID, long lngCustomerID, DateTime dtExpirationDate, System.Collections.Specialized.NameValueCollection objLicenseParams, string strFindParams)
        {
            // The four fixed placeholders are bound at the end in this order: product id, customer
            // id, minimum expiration date, and true for activated; the filters appended afterwards
            // add no placeholders, so this binding stays aligned.
            System.Text.StringBuilder objSQL=new System.Text.StringBuilder();
            objSQL.Append(@"SELECT l.* 
                              FROM license l
                              WHERE l.product_id=? and l.customer_id=? 
                                AND expiration_date>=? AND activated=? ");
            // Only a non-empty find string adds the SQLFormat.SuperLike condition over
            // l.license_params, built with OR as its logic argument.
            if (strFindParams != String.Empty)
            {
                objSQL.Append("  AND ").Append( SQLFormat.SuperLike("l.license_params",strFindParams,SQLFormat.EnumSQLLogic.OR));
            }

            // The parameter collection is flattened to one string and split on '&'; each non-empty
            // piece adds its own AND-joined LIKE on license_params, so a license must match every
            // piece. If the flattened text were "a=1&b=2", two conditions are added, and empty
            // pieces from doubled or trailing '&' are skipped.
            string [] arrParams=SoftwareERP.Lib.Util.Convert.CollectionToString(objLicenseParams, false).Split(new Char[]{'&'});
            foreach (string strValue in arrParams)
            {
                if (strValue != String.Empty)
                {
                    objSQL.Append(" AND ");
                    objSQL.Append( SQLFormat.Like("license_params", strValue, true, true));
                }
            }
            // Passing true for the last placeholder restricts the result to activated licenses.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), objSQL.ToString(), lngProductID, lngCustomerID, dtExpirationDate, true) as System.Collections.Generic.List<License>;
        }

        /// <summary>
        /// Retorna uma lista das licenças não ativadas.
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="lngCustomerID"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectLicenseNotAtivated(long lngProductID, long lngCustomerID)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            objSQL.Append(@"SELECT l.* 
                              FROM license l
                              WHERE l.product_id=? and l.customer_id=? 
                                AND activated=? 
                             ");
            // Same shape as SelectLicenseByCustomer plus the activated=? placeholder bound to
            // false, so only licenses not yet activated come back.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), objSQL.ToString(), lngProductID, lngCustomerID, false) as System.Collections.Generic.List<License>;
        }

        /// <summary>
        /// Retorna todas as licenças do cliente para o produto informado.
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="lngCustomerID"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectLicenseByCustomer(long lngProductID, long lngCustomerID)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            objSQL.Append(@"SELECT l.* 
                              FROM license l
                              WHERE l.product_id=? and l.customer_id=? 
                                
                             ");
            // No activation, date or status filter: every license the customer has for that
            // product.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), objSQL.ToString(), lngProductID, lngCustomerID) as System.Collections.Generic.List<License>;
        }

        /// <summary>
        /// Seleciona as licenças ativadas para o produto informado.
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="lngCustomerID"></param>
        /// <param name="dtExpirationDate"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectLicenseActivatedToProduct(long lngProductID, long lngCustomerID, DateTime dtExpirationDate)
        {
            // Empty find and sort strings mean no text filter and no ORDER BY in the full
            // overload.
            return SelectLicenseActivatedToProduct(lngProductID, lngCustomerID, dtExpirationDate, String.Empty, String.Empty);
        }

        /// <summary>
        /// Seleciona as licenças ativadas para o produto informado.
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="lngCustomerID"></param>
        /// <param name="dtExpirationDate"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectLicenseActivatedToProduct(long lngProductID, long lngCustomerID, DateTime dtExpirationDate, string strFindParams, string strSort)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            // Repeats last_access_date under the LastAccessDate alias alongside the l.* columns.
            objSQL.Append(@"SELECT l.*, l.last_access_date as LastAccessDate 
                              FROM license l
                              WHERE l.product_id=? and l.customer_id=? 
                                AND expiration_date>=? AND activated=? ");
            if (strFindParams != String.Empty)
            {
                objSQL.Append("  AND ").Append(SQLFormat.SuperLike("l.license_params", strFindParams, SQLFormat.EnumSQLLogic.OR));
            }
            if (strSort != String.Empty)
            {
                // The sort text is appended verbatim, so it must contain only letters, digits,
                // underscore, dot, comma and whitespace; "l.expiration_date desc" passes, while
                // "lower(name)" fails on the parentheses and throws ArgumentException before any
                // query runs.
                if (!System.Text.RegularExpressions.Regex.IsMatch(strSort, @"^[A-Za-z0-9_.,\s]+$"))
                    throw new ArgumentException("Invalid sort expression.", "strSort");
                objSQL.Append(" order by ").Append(strSort);
            }
            // Same four-value binding as SelectLicenseByParams, with true for activated.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), objSQL.ToString(), lngProductID, lngCustomerID, dtExpirationDate, true) as System.Collections.Generic.List<License>;
        }

        ///<summary>
        ///Retorna todas licenças ainda não incluídas em uma determinada compra. 
        ///</summary>
        ///<returns></returns>
        internal static System.Collections.Generic.List<License> SelectByProductsNotInPurchase(long lngPurchaseID)
        {
            // The correlated subquery matches rel_purchase_product rows through l.purchase_id,
            // which equals the bound purchase id, so the result is that purchase's licenses whose
            // product is absent from the purchase's product list; string.Format has no format
            // items here and leaves the text unchanged.
            string strSql = string.Format(@"SELECT l.* 
                                            FROM license l 
                                            WHERE l.purchase_id=? AND
                                                  l.product_id NOT IN 
                                                  (SELECT r.product_id FROM rel_purchase_product r WHERE r.purchase_id=l.purchase_id )
                                ");

			return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), strSql, lngPurchaseID) as System.Collections.Generic.List<License>;
        }

        /// <summary>
        /// Seleciona no banco de dados as licenças por compra e produto.
        /// </summary>
        /// <param name="lngPurchaseID"></param>
        /// <param name="lngProductID"></param>
        /// <returns></returns>
        internal static System.Collections.Generic.List<License> SelectByPurchase(long lngPurchaseID, long lngProductID)
        {
            // One placeholder each for purchase id and product id, bound in that order.
            string strSql = string.Format(@"SELECT l.* 
                                            FROM license l 
                                            WHERE l.purchase_id=? AND
                                                  l.product_id=? 
                                ");

            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), strSql, lngPurchaseID, lngProductID) as System.Collections.Generic.List<License>;
        }

        /// <summary>
        /// Altera o ID do cliente em todas as licenças
        /// </summary>
        /// <param name="lngOldCustomerID"></param>
        /// <param name="lngNewCustomerID"></param>
        public static void ChangeCustomerID(long lngOldCustomerID, long lngNewCustomerID)
        {
            //troca o cliente na tabela
            string strSQL = "Update License set customer_id =? where customer_id=?";
            // Values go new-then-old because the SET placeholder precedes the WHERE placeholder;
            // swapping them would move licenses in the opposite direction.
            DataObjectRow.ExecuteNonQuery(strSQL, lngNewCustomerID, lngOldCustomerID);	
        }
        
        /// <summary>
        /// Seleciona em um determinado mês de um determinado ano as licenças de um determinado produto a ser expirado.
        /// </summary>
        /// <param name="intMonth"></param>
        /// <param name="intYear"></param>
        /// <param name="lngProductId"></param>
        /// <param name="lngVendorId"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectExpiration(int intMonth, int intYear, long lngProductId, long lngVendorId)
        {
            // Passing -1 for company and status tells the full overload to add neither filter.
            return SelectExpiration(intMonth, intYear, lngProductId, lngVendorId, -1, -1);
        }

        /// <summary>
        /// Lists licenses expiring in the given month and year with customer and product names;
        /// next_license_id counts licenses of the same customer and product that are either not
        /// activated or activated with a later expiration and identical license_params, and
        /// last_purchase_date is that customer's latest purchase date for the product after the
        /// first bound date, or NULL when there is none.
        /// </summary>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectExpiration(int intMonth, int intYear, long lngProductId, long lngVendorId, long lngCompanyID, int intStatus)
        {
            // The text holds three placeholders in this order: the purchase-date lower bound
            // inside the subquery, then month and year in the outer WHERE; days_expiration is
            // expiration_date under another name.
            string sql = "SELECT l.id, l.expiration_date,l.obs,\r\n\t            c.name as customer_name,\r\n                c.id as customer_id,\r\n                c.city || ' / ' || c.state as customer_city,\r\n                l.expiration_date as days_expiration,\r\n                l.status as license_status,\r\n                l.status as license_status,\r\n                p.name as product_name,\r\n\t            (SELECT count(l1.id) FROM license l1\r\n\t\t               WHERE l1.customer_id = l.customer_id\r\n\t\t\t             AND l1.product_id = l.product_id\r\n\t\t\t             AND ((l1.activated = false)\r\n                         OR  (l1.activated = true\r\n                         AND l1.expiration_date > l.expiration_date AND l1.license_params=l.license_params)) \r\n\t            ) as next_license_id,\r\n\r\n\t            (SELECT max(p2.purchase_date) FROM purchase p2 INNER JOIN rel_purchase_product rpp2 ON(p2.id = rpp2.purchase_id)\r\n\t\t\t\t\t               INNER JOIN customer c2 \t\tON(c2.id = p2.customer_id)\r\n\t\t\t\t\t               INNER JOIN product prod2 \t\tON(prod2.id = rpp2.product_id)\r\n\r\n\t\t\t              WHERE p2.customer_id = l.customer_id AND rpp2.product_id = l.product_id AND p2.purchase_date > ?) as last_purchase_date\r\n\r\n            \r\n             FROM license l\r\n             INNER JOIN customer c ON(l.customer_id = c.id)\r\n             INNER JOIN product p ON(l.product_id = p.id)\r\n             WHERE EXTRACT(MONTH FROM(l.expiration_date)) = ? AND EXTRACT(YEAR FROM(l.expiration_date)) = ?";
            // Each optional filter is appended as a literal number without a placeholder, so the
            // three bound values keep their positions; -1 skips the filter.
            if (lngProductId != -1)
                sql += " AND l.product_id = " + lngProductId;

            if (lngVendorId != -1)
                sql += " AND c.vendor_id = " + lngVendorId;

            if (lngCompanyID != -1)
                sql += " AND p.company_id = " + lngCompanyID;

            if (intStatus != -1)
                sql += " AND l.status = " + intStatus;

            // ORDER BY goes last, after all optional filters have been appended.
            sql += " ORDER BY l.expiration_date, c.name";

            // Bound in placeholder order: today minus 30 days for the purchase subquery, then
            // month, then year; intMonth 3, for example, keeps only licenses whose expiration
            // month is 3 within the given year.
            DataSet ds = SoftwareErpDataObjectRow.DataSource(sql, DateTime.Now.Date.AddDays(-30),intMonth, intYear);
            return ds;
        }

        /// <summary>
        /// Reports not-expired licenses of customers whose status is below 10, one row per
        /// customer, expiration date, last access date and status, with the count and highest id of
        /// the licenses in that group and agrega_texto applied to their obs values.
        /// </summary>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectLastAccess(long lngProductId, bool blnActivated, int intStatus, long lngCompanyID)
        {
            // lst collects bound values in the same order as the placeholders are appended and is
            // passed as the positional array at the end.
            System.Collections.Generic.List<object> lst = new System.Collections.Generic.List<object>();
            string sql = "SELECT agrega_texto(obs) as obs,max(l.id) as last_license_id,count(l.id) as total_licenses, l.expiration_date,";
            sql += "    c.name as customer_name,";
            sql += "    c.email as customer_email,";
            sql += "    c.contact_name as customer_contact_name,";
            sql += "    c.telephone as customer_telephone,";
            sql += "    c.id as customer_id,";
            sql += "    c.city || ' / ' || c.state as customer_city,";
            sql += "    l.last_access_date,";
            sql += "    l.status as license_status";
            sql += " FROM license l";
            sql += " INNER JOIN customer c ON(l.customer_id = c.id)";
            sql += " INNER JOIN product p ON(l.product_id = p.id)";
            sql += " WHERE l.expiration_date >= ? and c.status < 10 ";

            // The first placeholder, expiration_date >= ?, receives today's date at midnight, so
            // licenses expiring today are still included.
            lst.Add(DateTime.Now.Date);
            // The product filter is skipped only for exactly -1, while the status and company
            // filters below are skipped for any negative value.
            if (lngProductId != -1)
            {
                sql += " AND l.product_id = ? ";
                lst.Add(lngProductId);
            }

            // Activation is always filtered, so one call returns either activated or non-activated
            // licenses, never both.
            sql += " AND l.activated = ?";
            lst.Add(blnActivated);
            
            if (intStatus > -1)
            {
                sql += " AND l.status = ?";
                lst.Add(intStatus);
            }

            if (lngCompanyID > -1)
            {
                sql += " AND p.company_id = ?";
                lst.Add(lngCompanyID);
            }

            // GROUP BY names every non-aggregated selected column, including the contact fields,
            // so one customer can produce several rows when licenses differ in expiration, last
            // access or status; rows are ordered by last access ascending, then customer name.
            sql += " GROUP BY  c.name,c.id,c.city,c.state,l.expiration_date,l.last_access_date, l.status,\r\n                                    c.email,c.contact_name,c.telephone\r\n                               ORDER BY l.last_access_date, c.name";

            return SoftwareErpDataObjectRow.DataSource(sql, lst.ToArray());
        }

        /// <summary>
        /// Seleciona as informações da licença.
        /// </summary>
        /// <param name="lngCompanyID"></param>
        /// <param name="lngProductID"></param>
        /// <param name="strFindExpression"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectLicenses(long lngCompanyID, long lngProductID, string strFindExpression)
        {
            // These customer columns are searched with the free-text expression through
            // SQLFormat.SuperLike, which takes AND and OR as its two logic arguments.
            string[] arrFields = new string[] { "c.id", "c.name", "c.document", "c.email", "c.state", "c.city", "c.telephone" };
            System.Collections.Generic.List<object> lst = new System.Collections.Generic.List<object>();
            string sql = "SELECT agrega_texto(obs) as obs,count(l.id) as total_licenses, l.expiration_date,";
            sql += "    c.name as customer_name,";
            sql += "    c.id as customer_id,";
            sql += "    c.city || ' / ' || c.state as customer_city,";
            sql += "    l.last_access_date,";
            sql += "    l.status as license_status";            
            sql += " FROM license l ";
            sql += " INNER JOIN product p ON ( p.id=l.product_id )";
            sql += " INNER JOIN customer c ON( l.customer_id = c.id )";
            // The search condition is inlined as the first WHERE term, ahead of the date
            // placeholder, and contributes nothing to lst.
            sql += " WHERE " + SQLFormat.SuperLike(arrFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR); 
            sql += " AND  l.expiration_date >= ? ";

            // Binds today's date to the expiration_date >= ? placeholder, so only not-expired
            // licenses are counted.
            lst.Add(DateTime.Now.Date);
            if (lngProductID != -1)
            {
                sql += " AND l.product_id = ? ";
                lst.Add(lngProductID);
            }

            if (lngCompanyID != -1)
            {
                sql += " AND p.company_id = ? ";
                lst.Add(lngCompanyID);
            }

            // Same grouping as SelectLastAccess minus the contact columns, so rows split per
            // customer, expiration date, last access date and status.
            sql += " GROUP BY  c.name,c.id,c.city,c.state,l.expiration_date,l.last_access_date, l.status\r\n                               ORDER BY l.last_access_date, c.name";

            return SoftwareErpDataObjectRow.DataSource(sql, lst.ToArray());
        }

        /// <summary>
        /// Seleciona a quantidade de licenças que não tiveram acesso em um determinado período.
        /// </summary>
        /// <param name="lngProductId"></param>
        /// <param name="blnActivated"></param>
        /// <param name="intMinDays"></param>
        /// <param name="intMaxDays"></param>
        /// <param name="intStatus"></param>
        /// <param name="blnOnlyNotExpiredLicenses"></param>
        /// <param name="lngCompanyID"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static long SelectLastAccessTotal(long lngProductId, bool blnActivated, int intMinDays, int intMaxDays, int intStatus, bool blnOnlyNotExpiredLicenses, long lngCompanyID)
        {
            System.Collections.Generic.List<object> lst = new System.Collections.Generic.List<object>();
            string sql = "SELECT  count(l.id)";
            sql += " FROM license l inner join product p on (l.product_id=p.id)";
            sql += "                 INNER JOIN customer c ON(l.customer_id = c.id)";
            // The first placeholder takes today minus intMinDays: with 360, a license last
            // accessed 400 days ago counts and one accessed 100 days ago does not; customers with
            // status 10 or more are left out.
            sql += " WHERE  ? > l.last_access_date  and c.status < 10 ";
            lst.Add(DateTime.Now.Date.AddDays(-1 * intMinDays));
            
            if (blnOnlyNotExpiredLicenses)
            {
                sql += "  AND l.expiration_date >= ? ";
                lst.Add(DateTime.Now.Date);
            }
            else
            {
                sql += "  AND l.expiration_date >= ? ";
                lst.Add(DateTime.Now.Date);
            }
            // A positive intMaxDays adds a lower bound: with intMinDays 30 and intMaxDays 90, only
            // licenses last accessed more than 30 but fewer than 90 days before today count; zero
            // or negative leaves the range open.
            if (intMaxDays > 0)
            {
                sql += "  AND l.last_access_date > ? ";
                lst.Add(DateTime.Now.Date.AddDays(-1 * intMaxDays));
            }
            // Each optional condition adds its value to lst immediately after appending its
            // placeholder, keeping both orders aligned; -1 skips the product filter.
            if (lngProductId != -1)
            {
                sql += " AND l.product_id = ? ";
                lst.Add(lngProductId);
            }

            sql += " AND l.activated = ?";
            lst.Add(blnActivated);

            if (intStatus != -1)
            {
                sql += " AND l.status = ?";
                lst.Add(intStatus);
            }

            if (lngCompanyID != -1)
            {
                sql += " AND p.company_id = ?";
                lst.Add(lngCompanyID);
            }

            object obj=DataObjectRow.ExecuteScalar(sql,lst.ToArray());

            // The unboxing cast expects the count as a boxed Int64; a null result from
            // ExecuteScalar gives 0.
            if (obj!=null)
                return (long)obj;
            else
                return 0;    
        }

        /// <summary>
        /// Realiza a contagem das licenças sem acesso no período padrão de 1 ano (360 dias)
        /// </summary>
        /// <param name="lngProductId"></param>
        /// <param name="blnActivated"></param>
        /// <param name="lngCompanyID"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static long SelectLastAccessTotal(long lngProductId, bool blnActivated, long lngCompanyID)
        {
            // Defaults: no access for at least 360 days, no upper bound (-1 is not positive), any
            // status, and not-expired licenses only.
            return SelectLastAccessTotal(lngProductId, blnActivated, 360, -1, -1, true, lngCompanyID);
        }

        #region IComparable<License> Members

        /// <summary>
        /// Orders by ID ascending, so List&lt;License&gt;.Sort arranges licenses by id; a null
        /// other throws NullReferenceException when other.ID is read.
        /// </summary>
        public int CompareTo(License other)
        {
            return this.ID.CompareTo(other.ID);

        }

        #endregion

        /// <summary>
        /// Seleciona a quantidade de licenças agrupada por empresa, produto e partes da data informada.
        /// </summary>
        /// <param name="lngCompanyID"></param>
        /// <param name="lngProductID"></param>
        /// <param name="intYear"></param>
        /// <param name="intMonth"></param>
        /// <param name="intDay"></param>
        /// <param name="intHour"></param>
        /// <param name="strDateField"></param>
        /// <param name="intStatus"></param>
        /// <returns></returns>
        public static DataSet SelectOutUseReport(long lngCompanyID, long lngProductID, int intYear, int intMonth, int intDay, int intHour, string strDateField, int intStatus)
        {
            // Passes the same column for filtering and grouping.
            return SelectOutUseReport(lngCompanyID, lngProductID, intYear, intMonth, intDay, intHour, strDateField, strDateField, intStatus);
        }

        /// <summary>
        /// Seleciona a quantidade de licenças agrupada por empresa, produto e partes da data informada.
        /// </summary>
        /// <param name="lngCompanyID"></param>
        /// <param name="lngProductID"></param>
        /// <param name="intYear"></param>
        /// <param name="intMonth"></param>
        /// <param name="intDay"></param>
        /// <param name="intHour"></param>
        /// <param name="strSelectDateField"></param>
        /// <param name="strGroupDateField"></param>
        /// <param name="intStatus"></param>
        /// <returns></returns>
        public static DataSet SelectOutUseReport(long lngCompanyID, long lngProductID, int intYear, int intMonth, int intDay, int intHour, string strSelectDateField, string strGroupDateField, int intStatus)
        {
            // Both names are concatenated into the SQL after an "l." prefix, so each must be a
            // plain identifier: "expiration_date" passes, "l.expiration_date" fails on the dot,
            // and null is rejected, each failure throwing ArgumentException before any SQL is
            // built.
            if (!IsColumnName(strSelectDateField))
                throw new ArgumentException("Invalid column name.", "strSelectDateField");
            if (!IsColumnName(strGroupDateField))
                throw new ArgumentException("Invalid column name.", "strGroupDateField");

            System.Collections.Generic.List<object> lst = new System.Collections.Generic.List<object>();

            string sql = string.Empty;
            // Each optional output column is selected when its argument is not -1, and the GROUP
            // BY and ORDER BY blocks below use the same != -1 tests, so every non-aggregated
            // column is also grouped.
            sql = "SELECT count(l.id) as Count ";
            sql += lngCompanyID != -1 ? " ,c.id as CompanyID,c.assumed_name as CompanyName " : "";
            sql += lngProductID != -1 ? " ,p.id as ProductID,p.name as ProductName " : "";
            // Date parts in the select list are taken from strGroupDateField through
            // SQLFormat.DatePart.
            sql += intYear != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "l." + strGroupDateField) + " as Year " : "";
            sql += intMonth != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "l." + strGroupDateField) + " as Month " : "";
            sql += intDay != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "l." + strGroupDateField) + " as Day " : "";
            sql += intHour != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "l." + strGroupDateField) + " as Hour " : "";
            sql += @"            
            FROM license l inner join product p on (l.product_id=p.id)
                                        inner join company c on (p.company_id=c.id)

            WHERE 
            ";

            // The WHERE clause opens with the not-null test on the filter column, so rows without
            // that date are never counted.
            sql += "l." + strSelectDateField + " is not null ";
            // blnWhere starts true because the not-null condition already opened the WHERE clause,
            // so every filter below is joined with AND.
            bool blnWhere = true;
            // Filters test > 0 while grouping tests != -1, so 0 groups by a column without
            // restricting it: intMonth 0 yields per-month counts across all months, while intMonth
            // 3 keeps only month 3 and still returns the Month column.
            if (lngCompanyID > 0)            
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" c.id={0} ", lngCompanyID);
            }
            

            if (lngProductID > 0)                            
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" p.id={0} ", lngProductID);
            }

            if (intYear > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                // Filter date parts come from strSelectDateField, which the nine-argument overload
                // lets differ from the grouping column.
                sql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "l."+strSelectDateField), intYear);
            }
            
            if (intMonth > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;                
                sql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "l." + strSelectDateField), intMonth);
            }

            if (intDay > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "l." + strSelectDateField), intDay);
            }

            if (intHour > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "l." + strSelectDateField), intHour);
            }

            if (intStatus > -1)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                // Status 1 also matches licenses whose last access is more than 45 days before
                // now, time of day included; this is the query's only placeholder, so lst holds at
                // most one value.
                if (intStatus == 1)
                {                    
                    sql += string.Format(" ( status={0} or last_access_date < ? )", intStatus);
                    lst.Add(DateTime.Now.AddDays(-45));
                }
                else
                {
                    sql += string.Format(" ( status={0} )", intStatus);
                }
            }


            // blnGroup makes the first grouped expression open GROUP BY and later ones follow a
            // comma; with every argument -1 no GROUP BY is added and the query returns a single
            // total count.
            bool blnGroup = false;
            if (lngCompanyID != -1)
            {
                sql += blnGroup ? " , " : " GROUP BY  ";
                blnGroup = true;
                sql += " c.id,c.assumed_name ";
            }

            if (lngProductID != -1)
            {
                sql += blnGroup ? " , " : " GROUP BY  ";
                blnGroup = true;
                sql += " p.id,p.name ";
            }
            if (intYear != -1)
            {
                sql += blnGroup ? " , " : " GROUP BY  ";
                blnGroup = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "l." + strGroupDateField);
            }
            if (intMonth != -1)
            {
                sql += blnGroup ? " , " : " GROUP BY  ";
                blnGroup = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "l."+strGroupDateField);
            }
            if (intDay != -1)
            {
                sql += blnGroup ? " , " : " GROUP BY  ";
                blnGroup = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "l." + strGroupDateField);
            }
            if (intHour != -1)
            {
                sql += blnGroup ? " , " : " GROUP BY  ";
                blnGroup = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "l." + strGroupDateField);
            }

            // ORDER BY repeats the grouping expressions in the same order, so rows come out sorted
            // by company, product, then year, month, day and hour.
            bool blnOrderBy = false;

            if (lngCompanyID != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += " c.id,c.assumed_name ";
            }

            if (lngProductID != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += " p.id,p.name ";
            }
            if (intYear != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "l." + strGroupDateField);
            }
            if (intMonth != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "l." + strGroupDateField);
            }
            if (intDay != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "l." + strGroupDateField);
            }
            if (intHour != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "l." + strGroupDateField);
            }

            // lst is empty unless the status 1 branch added its cutoff date.
            DataSet ds = SoftwareErpDataObjectRow.DataSource(sql, lst.ToArray());
            return ds;
        }

        /// <summary>
        /// Accepts a letter or underscore followed by letters, digits or underscores; null returns
        /// false before Regex.IsMatch is reached.
        /// </summary>
        private static bool IsColumnName(string strName)
        {
            return strName != null && System.Text.RegularExpressions.Regex.IsMatch(strName, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        /// <summary>
        /// Seta o campo status=disable nas licenças cujo último acesso é anterior à data informada.
        /// </summary>
        /// <param name="dateTime"></param>
        internal static void SetOutUse(DateTime dateTime)
        {
            // Sets all matching licenses to the DISABLE status in one statement, excluding product
            // 19; rows whose last_access_date is NULL do not satisfy the comparison and stay
            // unchanged, and values are bound status first, then date.
            string sql = "Update License set   status = ? where last_access_date< ? and product_id<>19  ";
            DataObjectRow.ExecuteNonQuery(sql, Constants.LicenseStatus.DISABLE, dateTime);	
            

        }

        /// <summary>
        /// Seleciona todas as licenças próximas a expirar
        /// </summary>
        /// <param name="tsWindowTime"></param>
        /// <returns></returns>
        internal static System.Collections.Generic.List<License> SelectLicensesCloseToExpiration(TimeSpan tsWindowTime)
        {
            // The cutoff is now plus the window, so with a 15-day window every NORMAL license
            // expiring within the next 15 days, or already expired, qualifies.
            DateTime dataFim = System.DateTime.Now + tsWindowTime;
            // The NOT IN subquery drops a license when the same customer has a license for the
            // same product whose activated flag equals the third bound value, false, meaning one
            // not yet activated; product 19 is excluded.
            string strSql = string.Format(@"SELECT l.* 
                                            FROM license l 
                                            WHERE l.expiration_date < ? and status = ? and product_id<>19  and l.customer_id
                                            NOT IN ( select l1.customer_id from license l1 where l1.activated = ?  and
                                                    l1.customer_id=l.customer_id and l1.product_id=l.product_id )
                                ");

            // Bound in text order: cutoff date, NORMAL status, then false for the subquery's
            // activated test.
            return (new License()).SelectInternal(new System.Collections.Generic.List<License>(), strSql, dataFim, Constants.LicenseStatus.NORMAL, false) as System.Collections.Generic.List<License>;
        }

        /// <summary>
        /// Seleciona todas as licenças conforme o ID do produto.
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<License> SelectByProductID(int productId)
        {
            // Calls the generic static SelectInternalList with null as its first argument and the
            // product id bound to the single placeholder.
            return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.SelectInternalList<License>(null, "Select * from license where product_id=?", productId);
        }

        /// <summary>
        /// Returns full license rows for product 19 with NORMAL status expiring before now plus 30
        /// days, for customers having at least one purchase whose status equals the first bound
        /// value and no purchase whose status differs from both the second and third values with
        /// original_maturity already past.
        /// </summary>
        public static System.Collections.Generic.List<License> SelectIntellibodyLicensesNeedUpdate()
        {            
            System.Collections.Generic.List<object> lst = new System.Collections.Generic.List<object>();

            string sql = @"select l2.* from  license l2 inner join (
select c.name,l.id, l.expiration_date,
( select count(p.id) from purchase p where  ( p.customer_id = l.customer_id  and  p. status =  ?  )) as pagamentos 
,( select count(p2.id) from purchase p2 where 
 ( p2.customer_id = l.customer_id  and  p2. status <> ? and  p2. status <>  ? and p2.original_maturity <  ? )) as pendencias 
  from license l  inner join customer c on c.id = l.customer_id
where  l.product_id = 19 and l.status = ?  and l.expiration_date < ? ) as x on x.id = l2.id
where x.pendencias = 0 and x.pagamentos > 0 ";

            // Values fill the six placeholders in text order: 2 for p.status in pagamentos, 3 and
            // 2 for the two <> tests in pendencias, now for original_maturity, NORMAL for
            // l.status, and now plus 30 days for expiration_date.
            lst.Add(2);
            lst.Add(3);
            lst.Add(2);
            lst.Add(System.DateTime.Now);
            lst.Add(Constants.LicenseStatus.NORMAL);
            lst.Add(System.DateTime.Now.AddDays(30));
            return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.SelectInternalList<License>(null,sql, lst.ToArray());
        }
	}
}
