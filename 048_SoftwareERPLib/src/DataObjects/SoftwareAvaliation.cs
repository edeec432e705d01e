/*
 * Maps software_avaliation rows onto a DataObject. Each row is one trial download of a product,
 * with contact fields, a security key, and start, expiration, last-access and download dates. Most
 * getters that check for DBNull map it to 0, "" or DateTime.MinValue. The single-row lookups (by
 * id, by product plus key, by product plus email) fill a fresh instance through SelectInternal and
 * return it. Lists and DataSets serve data binding and reports. The report methods assemble SQL
 * text piece by piece, mostly with "?" placeholders whose values go into a list in the same order
 * they appear in the text. SelectAvaliationsByStatus derives an evaluation status and a
 * new-customer flag by relating each download to the customer, purchase and license tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using EnumPurchaseStatus = SoftwareERP.Lib.Constants.EnumPurchaseStatus;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Classe que representa a tabela software_avaliation (Avaliações de Software)
    /// </summary>
    [DataObject]
    public class SoftwareAvaliation : DataObject
    {
        #region " Construtores "

        /// <summary>
        /// Construtor Parametrizado
        /// </summary>   
        /// <param name="lngID">ID da Chave de Download</param>
        public SoftwareAvaliation(long lngID)
            : this()
        {
            // Loads the row with the given id into this instance after the default constructor has
            // set the table name.
            SelectInternal("SELECT * FROM software_avaliation WHERE id=?", lngID);
        }

        /// <summary>
        /// Construtor Default
        /// </summary>
        public SoftwareAvaliation()
            : base("software_avaliation", null)
        {
        }

        #endregion
       
        #region " Propriedades "

        /// <summary>
        /// ID da Chave de Download
        /// </summary>
        public long ID
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// ID do Cliente
        /// </summary>
        public long CustomerID
        {
            // Maps DBNull to 0, so a download with no linked customer reads as customer 0. Without
            // the check, Convert.ToInt64 would throw on DBNull.
            get { return  this["CUSTOMER_ID"]==DBNull.Value?0: Convert.ToInt64(this["CUSTOMER_ID"]); }
            set { this["CUSTOMER_ID"] = value; }
        }

        /// <summary>
        /// ID do rastramento no site
        /// </summary>
        public long TrackerID
        {
            // Same DBNull-to-0 rule as CustomerID, applied to the tracker column.
            get { return this["TRACKER_ID"] == DBNull.Value ? 0 : Convert.ToInt64(this["TRACKER_ID"]); }
            set { this["TRACKER_ID"] = value; }
        }
        
        /// <summary>
        /// Email que efetuou o Download
        /// </summary>
        public string Email
        {
            // Convert.ToString returns an empty string for DBNull, so text properties such as this
            // one need no explicit null check.
            get { return Convert.ToString(this["EMAIL"]); }
            set { this["EMAIL"] = value; }
        }

        /// <summary>
        /// Nome
        /// </summary>
        public string Name
        {
            get { return Convert.ToString(this["NAME"]); }
            set { this["NAME"] = value; }
        }

        /// <summary>
        /// Cidade
        /// </summary>
        public string City
        {
            get { return Convert.ToString(this["CITY"]); }
            set { this["CITY"] = value; }
        }

        /// <summary>
        /// Estado
        /// </summary>
        public string State
        {
            get { return Convert.ToString(this["STATE"]); }
            set { this["STATE"] = value; }
        }

        /// <summary>
        /// Telephone
        /// </summary>
        public string Telephone
        {
            get { return Convert.ToString(this["TELEPHONE"]); }
            set { this["TELEPHONE"] = value; }
        }

        /// <summary>
        /// newsletter
        /// </summary>
        public bool NewsLetter
        {
            // Unlike the id and date getters, this one has no DBNull guard. A null NEWS_LETTER
            // makes Convert.ToBoolean throw.
            get { return Convert.ToBoolean(this["NEWS_LETTER"]); }
            set { this["NEWS_LETTER"] = value; }
        }
        
        /// <summary>
        /// ID do Produto que sera atizado
        /// </summary>
        public long ProductID
        {
            // ProductID has no DBNull guard either. Every lookup and report below filters or joins
            // on product_id.
            get { return Convert.ToInt64(this["PRODUCT_ID"]); }
            set { this["PRODUCT_ID"] = value; }
        }


        /// <summary>
        /// Chave Gerada para o download
        /// </summary>
        public string SecurityKey
        {
            get { return Convert.ToString(this["SECURITY_KEY"]); }
            set { this["SECURITY_KEY"] = value; }
        }

        /// <summary>
        /// Data de expiracao da versao somente para download
        /// </summary>
        public DateTime ExpirationDate
        {
            // A missing date reads as DateTime.MinValue rather than throwing, so callers can
            // compare against MinValue to detect an unset value. The next three date properties
            // follow the same rule.
            get { return (this["EXPIRATION_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["EXPIRATION_DATE"])); }
            set { this["EXPIRATION_DATE"] = value; }
        }

        /// <summary>
        /// Data de Inicio da versao somente para download
        /// </summary>
        public DateTime StartDate
        {
            get { return (this["START_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["START_DATE"])); }
            set { this["START_DATE"] = value; }
        }

        /// <summary>
        /// Data do Ultimo Acesso do software em modo Trial / avalicacao
        /// </summary>
        public DateTime LastAcessDate
        {
            // LAST_ACCESS_DATE is the column that SelectAvaliationsByStatus compares with "now
            // minus three days" to decide whether a trial is still in use.
            get { return (this["LAST_ACCESS_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["LAST_ACCESS_DATE"])); }
            set { this["LAST_ACCESS_DATE"] = value; }
        }

        /// <summary>
        /// Data do primeiro download
        /// </summary>
        public DateTime DownloadDate
        {
            get { return (this["DOWNLOAD_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["DOWNLOAD_DATE"])); }
            set { this["DOWNLOAD_DATE"] = value; }
        }

        /// <summary>
        /// Tipo da pessoa que fez o download Fisica / Juridica
        /// </summary>
        public string PersonType
        {
            // Returns "" for DBNull and otherwise the value's ToString, which has the same effect
            // as the Convert.ToString pattern used above.
            get { return (this["PERSON_TYPE"]==DBNull.Value?"":this["PERSON_TYPE"].ToString()); }
            set { this["PERSON_TYPE"] = value; }
        }

        /// <summary>
        /// Informa se o cliente e novo no produto
        /// </summary>
        public int NewCustomer
        {
            // Reads the lower-case column name new_customer and maps DBNull to 0.
            get { return this["new_customer"]==DBNull.Value?0:Convert.ToInt32(this["new_customer"]); }
            set { this["new_customer"] = value; }
        }

        

        #endregion

        #region " Métodos "
        /// <summary>
        /// Returns a new, unloaded SoftwareAvaliation, so base-class code that calls CreateNew gets
        /// this concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new SoftwareAvaliation();
        }
        #endregion

        #region " Metodos Auxiliares "

        /// <summary>
        /// Retorna os campos que são readonly
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // ID is both the only read-only field and the only primary-key field. A new array is
            // built on each read.
            get { return new string[] { "ID" }; }
        }


        /// <summary>
        /// Retorna os campos que formam a chave primária.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        #endregion

        #region  " Metodos Selects "

        #region " SelectByObject"

        /// <summary>
        /// Selects the by object.
        /// </summary>
        /// <param name="objDemoDownload">The obj demo download.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SoftwareAvaliation> SelectByObject(object objDemoDownload)
        {
            string strSQL = "select * from software_avaliation where id=?";

            // The key arrives as object and is turned into a long by Convert.ToInt64. A numeric
            // string such as "42" works, a non-numeric string throws FormatException, and null
            // converts to 0, giving a query for id 0.
            return new SoftwareAvaliation().SelectInternal(new List<SoftwareAvaliation>(), strSQL, Convert.ToInt64(objDemoDownload)) as List<SoftwareAvaliation>;
        }

        #endregion

        #region " SelectBy ??? "

        /// <summary>
        /// Seleciona um ou mais downloades procurando por email
        /// </summary>
        /// <param name="strFindExpression">string para procurar</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression, long lngProductID)
        {
            // Only the email column is searched. SuperLike turns strFindExpression into a WHERE
            // fragment placed directly in the SQL text.
            string[] fields = { "sa.email" };
            // The inner join to product drops downloads whose product row is missing. The left
            // join to customer keeps downloads with no customer and leaves customer_name null for
            // them.
            String sql = " select sa.*, cust.name as customer_name, prod.name as product_name \r\n            \r\n" +
                               "                               from ((software_avaliation sa inner join product prod on (prod.id = sa.product_id)) \r\n                                                             left join customer cust on (cust.id = sa.customer_id)) \r\n" +
                               "                               where " + SQLFormat.SuperLike(fields, strFindExpression);

            // The product filter applies only for ids above 0, so 0 or a negative value lists all
            // products. The long is concatenated as plain digits.
            if (lngProductID > 0)
            {
                sql = sql + " AND prod.id=" + lngProductID;
            }

            // Lists the newest downloads first.
            sql += " order by sa.download_date desc";

            return SoftwareErpDataObjectRow.DataSource(sql);
        }

        /// <summary>
        /// Seleciona um ou mais downloades procurando por ID
        /// </summary>
        /// <param name="lngID">ID do download</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SoftwareAvaliation> SelectByID(long lngID)
        {
            //Instancia a lista de objetos a serem listados
            string sql = "select * from software_avaliation";

            // Builds the same statement as SelectByObject but takes a typed id, giving a list of
            // zero or one row.
            sql = sql + " where id=?";

            //Seleciona
            return new SoftwareAvaliation().SelectInternal(new List<SoftwareAvaliation>(), sql, lngID) as List<SoftwareAvaliation>;
        }
        #endregion

        #region " Update Delete Insert "

        /// <summary>
        /// Atualiza as informações de um log de download de software
        /// </summary>
        /// <param name="objDemoDownload"></param>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static void Update(SoftwareAvaliation objDemoDownload)
        {
            // These wrappers carry DataObjectMethod attributes for data binding and forward to the
            // instance's own Update, Insert or Delete.
            objDemoDownload.Update();
        }

        /// <summary>
        /// Insere um log de download
        /// </summary>
        /// <param name="objDemoDownload"></param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static void Insert(SoftwareAvaliation objDemoDownload)
        {
            objDemoDownload.Insert();
        }


        /// <summary>
        /// Exclui um log de download
        /// </summary>
        /// <param name="objDemoDownload"></param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(SoftwareAvaliation objDemoDownload)
        {
            objDemoDownload.Delete();
        }

        #endregion

       #region " Selects "

       
        /// <summary>
        /// Seleciona o download pela chave e pelo produto
        /// </summary>
        /// <param name="prodNamespace">Namespace do produto</param>
        /// <param name="securityKey">Chave do downlado</param>
        /// <returns></returns>
        public static SoftwareAvaliation SelectBySecurityKey(string prodNamespace, string securityKey)
        {
            // Resolves the product namespace to a product first, because software_avaliation
            // stores only product_id. The returned product's ID is then used as the first
            // parameter.
            var product = Product.SelectByNamespace(prodNamespace);
            
            SoftwareAvaliation objDemoDownload = new SoftwareAvaliation();

            // Both product_id and security_key must match. Arguments are passed in the same order
            // as the placeholders, product first.
            objDemoDownload.SelectInternal("select * from software_avaliation where ((software_avaliation.product_id = ?) and (software_avaliation.security_key = ?))",
                product.ID, securityKey);

            return objDemoDownload;
        }

        public static SoftwareAvaliation SelectBySecurityKeyAndEmail(string prodNamespace, string email, string securityKey)
        {
            var product = Product.SelectByNamespace(prodNamespace);

            SoftwareAvaliation objDemoDownload = new SoftwareAvaliation();

            // Adds an exact email match to the product and key match. securityKey is passed before
            // email because that is the order of the placeholders, even though the method lists
            // email first.
            objDemoDownload.SelectInternal("select * from software_avaliation where ((software_avaliation.product_id = ?) and (software_avaliation.security_key = ?) and (software_avaliation.email = ?))",
                product.ID, securityKey, email);
                        

            return objDemoDownload;
        }


        /// <summary>
        /// Pega o produto baseado na chave de download
        /// </summary>
        /// <param name="lngProductID">id do produto</param>
        /// <param name="strSecurityKey">chave de identificacao do download</param>
        /// <returns></returns>
        public static SoftwareAvaliation SelectBySecurityKey(long lngProductID, string strSecurityKey)
        {
            //Instancia o objeto e realiza a selecao
            SoftwareAvaliation objDemoDownload = new SoftwareAvaliation();
            // The ORDER BY puts the most recent download first when the same product and key
            // appear on several rows.
            objDemoDownload.SelectInternal("SELECT * FROM software_avaliation d WHERE d.product_id=? AND d.security_key=? order by download_date desc ", lngProductID, strSecurityKey);

            return objDemoDownload;
        }

        
        /// <summary>
        /// Atualiza os downloads feitos via site e que foi aproveitados para a compra
        /// </summary>
        /// <param name="lngOldCustomerID"></param>
        /// <param name="lngNewCustomerID"></param>
        public static void ChangeCustomerID(long  lngOldCustomerID,long  lngNewCustomerID)
        {
            // Moves every download of the old customer to the new one in one statement. Matching
            // uses the old id only, so rows already on the new id are untouched.
            string sql = "Update software_avaliation set customer_id =? where customer_id=?";

            ExecuteNonQuery(sql,lngNewCustomerID,lngOldCustomerID);
        }

        /// <summary>
        /// Seleciona download não usado da chave para envio da mensagem
        /// </summary>
        /// <param name="lngProductID"></param>
        /// <param name="strEmail"></param>
        public static SoftwareAvaliation SelectNotStartedAvaliation(long lngProductID, string strEmail)
        {
            //Instancia o objeto e realiza a selecao
            SoftwareAvaliation objDemoDownload = new SoftwareAvaliation();

            // Passing string.Empty fills the key placeholder, so the query matches rows whose key
            // is either the empty string or null. In both cases the key has not yet been filled,
            // and the email must also match exactly.
            objDemoDownload.SelectInternal("SELECT * FROM software_avaliation d WHERE d.product_id=? AND ( d.security_key=? OR d.security_key is null ) AND d.email=?",
                                           lngProductID, string.Empty, strEmail);

            return objDemoDownload;
        }

        public static SoftwareAvaliation SelectLastDownload(long lngProductID, string strEmail)
        {
            //Instancia o objeto e realiza a selecao
            SoftwareAvaliation objDemoDownload = new SoftwareAvaliation();

            // Orders by ID descending, so the row with the highest id for this product and email
            // comes first.
            objDemoDownload.SelectInternal("SELECT * FROM software_avaliation d WHERE d.product_id=? AND d.email=? ORDER BY ID DESC",
                                           lngProductID, strEmail);

            return objDemoDownload;
        }
        
       #endregion
 
        #region " Downloads Report "

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectAvaliationsByStatus(int intMonth, int intYear, long lngProductID, long lngCompanyID, int intStatus,bool blnOnlyNewCustomer)
        {
            // listParams must receive values in exactly the order their "?" marks are appended to
            // sql. Every block below adds its text and its values together to keep that alignment.
            string sql = string.Empty;
            List<object> listParams = new List<object>();

            sql = " SELECT  ";
            // evaluation_status is NOT(inactive AND (no blocking purchase AND no license, OR no
            // customer)). "Inactive" means never started, already expired, or not accessed for
            // three days. The result is true when the trial is active, or when a matched customer
            // has a desisted or cancelled purchase of the product or holds a license for it.
            sql += " NOT ( (  (sa.start_date is null)  ";
            sql += " OR  ( sa.expiration_date < ? )  ";
            listParams.Add(DateTime.Now);
            sql += " OR  ( sa.last_access_date  < ? ) ) ";
            // Subtracts three days from the current time. A run at noon treats any last access
            // before noon three days earlier as stale.
            listParams.Add(DateTime.Now.AddDays(-3));
            // The subquery finds customers who have a purchase of this product in status
            // DESISTENCIA or CANCELADO. The next two values fill its two status placeholders in
            // that order.
            sql += " AND ( (  c.id NOT IN ( SELECT p1.customer_id " +
                                                "FROM purchase p1 INNER JOIN rel_purchase_product rpp1 ON ( rpp1.purchase_id=p1.id AND  p1.customer_id=c.id ) " +
                                                "WHERE rpp1.product_id=p.id AND (p1.status=? OR p1.status=?) ) ";
            listParams.Add((int)EnumPurchaseStatus.DESISTENCIA);
            listParams.Add((int)EnumPurchaseStatus.CANCELADO);
            // The subquery finds customers who already hold any license for this product, whatever
            // its state.
            sql += " AND  c.id NOT IN ( SELECT l1.customer_id " +
                                                "FROM license l1  " +
                                                "WHERE l1.product_id=p.id and l1.customer_id=c.id  ) )  ";
            // "c.id IS null" covers downloads that matched no customer row. Those count as free of
            // both purchases and licenses.
            sql +=" OR   c.id IS null ) )  as evaluation_status, ";
            //CUSTO extra para descobrir se o cliente e novo no produto pois este campo e bastante historico
            sql += "( c.id NOT IN ( SELECT l1.customer_id \r\n                                                FROM license l1  \r\n                                                WHERE l1.product_id=p.id  and l1.customer_id=c.id ) OR c.id is null )  as new_customer,  ";

            // The customer join matches on id or email, so a download can pair with more than one
            // customer row when the two keys point at different customers. The date filters take
            // the month placeholder before the year, which is why intMonth is added before
            // intYear.
            sql +=   "  sa.*,c.name as customer_name, p.name as product_name,c.id as customer_id\r\n                        FROM software_avaliation sa INNER JOIN product p ON (p.id=sa.product_id)\r\n                                                    LEFT JOIN customer c ON (c.id=sa.customer_id OR c.email=sa.email )          \r\n                        WHERE "+SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month,"sa.download_date")+"=? \r\n                        AND  "+SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year,"sa.download_date")+"=?";
            listParams.Add(intMonth);
            listParams.Add(intYear);

            // Optional filters apply only for ids above 0. Each one appends its text and its value
            // together so the placeholder order stays intact.
            if (lngProductID > 0)
            {
                sql = sql + " AND sa.product_id=? ";
                listParams.Add( lngProductID);
            }

            if (lngCompanyID > 0)
            {
                sql = sql + " AND p.company_id=? ";
                listParams.Add( lngCompanyID);
            }
            
            if (intStatus > 0)
            {
                // Repeats the evaluation_status expression in WHERE, because the alias cannot be
                // referenced there. Its four values are added again in the same sequence as in the
                // SELECT list.
                sql += " AND NOT ( (  (sa.start_date is null)  ";
                sql += " OR  ( sa.expiration_date < ? )  ";
                listParams.Add( DateTime.Now);
                sql += " OR  ( sa.last_access_date < ? ) ) ";
                listParams.Add(DateTime.Now.AddDays(-3));
                sql += " AND ( (  c.id NOT IN ( SELECT p1.customer_id " +
                                                    "FROM purchase p1 INNER JOIN rel_purchase_product rpp1 ON ( rpp1.purchase_id=p1.id and p1.customer_id=c.id ) " +
                                                    "WHERE rpp1.product_id=p.id AND (p1.status=? OR p1.status=?) ) ";
                listParams.Add((int)EnumPurchaseStatus.DESISTENCIA);
                listParams.Add((int)EnumPurchaseStatus.CANCELADO);
                sql += " AND  c.id NOT IN ( SELECT l1.customer_id " +
                                                    "FROM license l1  " +
                                                    "WHERE l1.product_id=p.id  and l1.customer_id=c.id ) )  ";
                sql += " OR   c.id IS null ) )  = ? ";

                // intStatus 2 keeps rows whose status is false. Any other positive value keeps
                // rows whose status is true. Values of 0 or below skip this block entirely.
                if (intStatus == 2) // expirados
                {
                    listParams.Add(false);
                }
                else // ativos
                {
                    listParams.Add(true);
                }
            }

            if (blnOnlyNewCustomer)
            {
                // Repeats the new_customer expression and compares it with true. The result keeps
                // downloads whose customer has no license for the product, or that matched no
                // customer.
                sql += " AND ( c.id NOT IN ( SELECT l1.customer_id " +
                                                 "FROM license l1  " +
                                                 "WHERE l1.product_id=p.id AND l1.customer_id=c.id  ) OR c.id is null )  = ?  ";

                listParams.Add(true);
            }

            // Sorts the monthly list by download date, oldest first.
            sql +=" order by sa.download_date asc ";
            return SoftwareErpDataObjectRow.DataSource(sql, listParams.ToArray());
        }

        /// <summary>
        /// Seleciona os Software_Avaliation que estao ativos no site ou deixaram de ser atualizados no mes passado
        /// </summary>
        /// <param name="intMonth"></param>
        /// <param name="intYear"></param>
        /// <param name="lngProductID"></param>
        /// <param name="intStats"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectAvaliation(int intMonth, int intYear, long lngProductID, int intStats)
        {
            string sql = string.Empty;

            //Seleciona a quantidade de produtos de acordo com os parametros passados
            sql = " select sum(purc.status) as status, sa.*,cust.name as customer_name, prod.name as product_name";
            // The inner join to purchase drops downloads whose customer has no purchase.
            // sum(purc.status) adds up the status codes of all of that customer's purchases, which
            // is why the select ends in a GROUP BY over the download and name columns.
            sql += "         from software_avaliation sa inner join product prod on (prod.id = sa.product_id)";
            sql += "                                     left join customer cust on (cust.id = sa.customer_id)";
            sql += "                                     inner join purchase purc on (purc.customer_id = sa.customer_id)";


            //Estatus -1 e todos os downloads
            if (intStats == 2)
            {
                sql += " WHERE EXTRACT(YEAR FROM(sa.expiration_date)) = ?";
                sql += " AND EXTRACT(MONTH FROM(sa.expiration_date)) = ?";
            }
            else
            {
                sql += " WHERE EXTRACT(YEAR FROM(sa.download_date)) = ?";
                sql += " AND EXTRACT(MONTH FROM(sa.download_date)) = ?";
            }

            // -1 adds no status filter. Values 0, 1 and 3 each add one condition below, and 2 only
            // changes which date column is filtered.
            if (intStats != -1)
            {
                //Estatus 0  = nunca abertos
                if (intStats == 0)
                {
                    sql = sql + " AND sa.start_date IS NULL";
                }
                //Estatus 1 = ativos
                else if (intStats == 1)
                {
                    // Compares only day-of-month numbers: a start on the 5th and a last access on
                    // the 6th pass this test.
                    sql = sql + " AND ((EXTRACT(DAY FROM(sa.start_date + 1)) = EXTRACT(DAY FROM(sa.last_access_date))))";
                }
                //Estatus 3 = Clientes com parcelas atrasadas
                else if (intStats == 3)
                {
                    // The literal 3 is concatenated into the SQL text instead of being bound as a
                    // parameter.
                    sql = sql + " AND purc.status <> " + 3;
                }
            }


            //Verifica se foi passado algum produto para fltro
            if (lngProductID > 0)
            {
                sql = sql + " AND prod.id=" + lngProductID;
            }

            // Skips rows where both name and email are empty strings.
            sql = sql + " AND ((sa.name <> '') OR (sa.email <> '')) ";
            //Agrupa os resultados
            sql = sql + " group by   sa.id,"+
            "            sa.customer_id,"+
            "            sa.email,"+
            "            sa.product_id,"+
            "            sa.security_key,"+
            "            sa.expiration_date,"+
            "            sa.start_date,"+
            "            sa.download_date,"+
            "            sa.last_access_date,"+
            "            sa.name,"+
            "            sa.telephone,"+
            "            sa.city,"+
            "            sa.state,"+
            "            sa.news_letter,"+
            "            sa.person_type,"+
            "            sa.tracker_id,"+
            "            prod.name,"+
            "            cust.name order by sa.download_date ";

            if (intStats == 2)
            {
                return SoftwareErpDataObjectRow.DataSource(sql, intYear, intMonth, DateTime.Now.Date);
            }
            else
            {
                return SoftwareErpDataObjectRow.DataSource(sql, intYear, intMonth);
            }
        }

        /// <summary>
        /// Retorna o download por produto filtrando por ano mes dia e hora
        /// </summary>
        /// <param name="intYear">ano -1 para todos</param>
        /// <param name="intMonth">mes -1 para todos</param>
        /// <param name="intDay">dia -1 para todos</param>
        /// <param name="intHour">hora -1 para todos</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectDownloadsReport(long lngCompanyID, long lngProductID, int intYear, int intMonth, int intDay, int intHour)
        {
            //Chama o metodo que da o dado sumarizado de download de todos os produtos para o ano corrente
            string sql = string.Empty;

            // Each dimension has three states. The value -1 omits the column from SELECT, GROUP BY
            // and ORDER BY. The value 0 includes and groups the column without filtering on it. A
            // positive value includes it and also filters on it.
            sql =   "SELECT count(sa.id) as DownloadCount "+
                (lngCompanyID != -1 ? " ,c.id as CompanyID,c.assumed_name as CompanyName " + "" : "")+
                (lngProductID != -1 ? " ,p.id as ProductID,p.name as ProductName " + "" : "")+
                (intYear != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "sa.download_date" )+ " as Year " : "")+
                (intMonth != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month,"sa.download_date") + " as Month " : "")+
                (intDay != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day,"sa.download_date") + " as Day " : "")+
                (intHour != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "sa.download_date" )+ " as Hour " : "")+
                " FROM software_avaliation sa inner join product p on (sa.product_id=p.id)\r\n"+
                " inner join company c on (p.company_id=c.id)\r\n";

            //Marca se ja foi acrescida a clausula where
            bool blnWhere = false;

            // blnWhere makes sure the first active filter writes WHERE and every later one writes
            // AND. Example: company -1, product 0 and year 5 give only "WHERE year=5", and the
            // rows are grouped and ordered by product and year.
            if (lngCompanyID > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                // The long id is formatted into the text as digits. The date-part filters below
                // embed their int values the same way, so this query uses no "?" placeholders.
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
                sql += string.Format(" {0}={1} ",SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "sa.download_date" ),intYear);
            }

            if (intMonth > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" {0}={1} ",SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month,"sa.download_date"), intMonth);
            }
            
            if (intDay > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "sa.download_date" ), intDay);
            }
            
            if (intHour > 0)
            {
                sql += blnWhere ? " AND " : " WHERE ";
                blnWhere = true;
                sql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "sa.download_date" ), intHour);
            }

            bool blnGroupBy = false;
            // GROUP BY must list every non-aggregated column added to SELECT above. The -1 tests
            // here therefore mirror the ones in the SELECT list exactly, and a change to one list
            // needs the same change to the other.
            if (lngCompanyID != -1)
            {
                sql += blnGroupBy ? " , " : " GROUP BY  ";
                blnGroupBy = true;
                sql += " c.id,c.assumed_name ";
            }

            if (lngProductID != -1)
            {
                sql += blnGroupBy ? " , " : " GROUP BY  ";
                blnGroupBy = true;
                sql += " p.id,p.name ";
            }
            
            if (intYear != -1)
            {
                sql += blnGroupBy ? " , " : " GROUP BY  ";
                blnGroupBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "sa.download_date" );
            }

            if (intMonth != -1)
            {
                sql += blnGroupBy ? " , " : " GROUP BY  ";
                blnGroupBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month,"sa.download_date");
            }

            if (intDay != -1)
            {
                sql += blnGroupBy ? " , " : " GROUP BY  ";
                blnGroupBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day,"sa.download_date");
            }

            if (intHour != -1)
            {
                sql += blnGroupBy ? " , " : " GROUP BY  ";
                blnGroupBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "sa.download_date" );
            }
            // ORDER BY uses the same -1 tests and the same order as GROUP BY, so results sort by
            // company, then product, then year, month, day and hour. With every argument at -1
            // there is no GROUP BY or ORDER BY, and the result is a single total count.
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
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "sa.download_date" );
            }

            if (intMonth != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month,"sa.download_date");
            }

            if (intDay != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day,"sa.download_date");
            }

            if (intHour != -1)
            {
                sql += blnOrderBy ? " , " : " ORDER BY  ";
                blnOrderBy = true;
                sql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "sa.download_date" );
            }

            return SoftwareErpDataObjectRow.DataSource(sql);
        }

        #endregion

        /// <summary>
        /// Links every download made with this email to the given customer. Because the method is
        /// internal, only code in the same assembly can call it.
        /// </summary>
        internal static void UpdateCustomer(string strEmail, long lngCustomerID)
        {
            string sql = "UPDATE software_avaliation SET customer_id=?\r\n" +
                              "WHERE email = ? ";

            // The id comes first in the arguments because its placeholder in SET precedes the
            // email placeholder in WHERE.
            DataObjectRow.ExecuteNonQuery(sql, lngCustomerID, strEmail);
        }

        #endregion
    }
}
