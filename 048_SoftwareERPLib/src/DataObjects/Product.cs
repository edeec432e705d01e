/*
 * Maps one row of the PRODUCT table onto typed properties, and offers static queries and write
 * wrappers for data-bound pages. Each property reads and writes a column through the inherited
 * string indexer, so the column names in the getters must match the table. Nullable columns come
 * back as 0, false or an empty string, while the other columns are converted directly. The
 * constructors pass the table name to the base class, and the ID constructor loads its row at
 * once. Static Select methods build SQL with positional ? placeholders and either fill a list of
 * Product objects through SelectInternal or return a raw DataSet from
 * SoftwareErpDataObjectRow.DataSource, while Insert, Update and Delete forward to the instance
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Marks the class as a data component for visual designers; the DataObjectMethod attributes
    /// below tell them which static methods select, insert, update or delete.
    /// </summary>
    [DataObject()]
    public class Product : DataObject
    {
        #region Constructors
        /// <summary>
        /// Builds an empty object for the PRODUCT table with no row loaded; the static list queries
        /// use such an instance to run their SQL.
        /// </summary>
        public Product() : base("PRODUCT", null) { }
        public Product(long lngProductID)
            : base("PRODUCT", null)
        {
            // Loads the row whose id equals the argument into this object, with the id bound to
            // the ? placeholder instead of being joined into the SQL text.
            SelectInternal("select * from product where id=?", lngProductID);
        }
        #endregion

        #region Propriedades
            #region ID
            /// <summary>
            /// Product  ID
            /// </summary>
            public long ID
            {
                // There is no DBNull check here, so Convert.ToInt64 throws InvalidCastException if
                // the column holds DBNull.
                get { return Convert.ToInt64(this["ID"]); }
                set { this["ID"] = value; }
            }
            #endregion

            #region LicensePeriod
            public int LicensePeriod
            {
                get {
                    // DBNull is read as 0, so an unset license period looks the same as an
                    // explicit zero.
                    if (this["license_period"]==DBNull.Value)
                        return 0;

                    return Convert.ToInt32(this["license_period"]);
                }
                set { this["license_period"] = value; }
            }
            #endregion

            #region RevaluationPeriod FIELD:revaluation_period
            public int RevaluationPeriod
            {
                get
                {
                    // Same rule as LicensePeriod: a NULL revaluation period reads as 0.
                    if (this["revaluation_period"] == DBNull.Value)
                        return 0;

                    return Convert.ToInt32(this["revaluation_period"]);
                }
                set { this["revaluation_period"] = value; }
            }
            #endregion


            #region ProductNamespace  
            /// <summary>
            /// Product NAMESPACE  
            /// </summary>
            public string ProductNamespace
            {
                // The as cast yields null, not an empty string, when the column is DBNull, unlike
                // the getters below that call ToString.
                get { return this["product_namespace"] as string; }
                set { this["product_namespace"] = value; }
            }
            #endregion

            #region Name
            /// <summary>
            /// Product name
            /// </summary>
            public string Name
            {
                // ToString on DBNull gives an empty string, so an unset name reads as empty
                // instead of throwing.
                get { return this["name"].ToString(); }
                set { this["name"] = value; }
            }
            #endregion

            #region TaxName
            /// <summary>
            /// Tax name
            /// </summary>
            public string TaxName
            {
                get { return this["tax_name"].ToString(); }
                set { this["tax_name"] = value; }
            }
            #endregion

            #region License_Params_Required
            /// <summary>
            /// Parametros de configuração da licença
            /// </summary>
            public string LicenseParamsRequired
            {
                get { return this["license_params_required"].ToString(); }
                set { this["license_params_required"] = value; }
            }
            #endregion

            #region MAX_INSTALLED_COPIES
            /// <summary>
            /// Numero máximo de cópias instaladas para esse produto na mesma licença
            /// </summary>
            public int MaxInstalledCopies
            {
                // Converted without a DBNull check, so a NULL column makes this getter throw
                // instead of returning 0.
                get { return Convert.ToInt32(this["max_installed_copies"]); }
                set { this["max_installed_copies"] = value; }
            }
            #endregion

            #region SmallDescription  FIELD: small_description
            /// <summary>
            /// Small Description 
            /// </summary>
            public string SmallDescription
            {
                get { return this["small_description"].ToString(); }
                set { this["small_description"] = value; }
            }
            #endregion

            #region Description  FIELD: description
            /// <summary>
            /// Detailed description 
            /// </summary>
            public string Description
            {
                get { return this["description"].ToString(); }
                set { this["description"] = value; }
            }
            #endregion

            #region Price  FIELD:price
            /// <summary>
            /// Product price
            /// </summary>
            public decimal Price
            {
                // Also has no DBNull check; only RenewPrice guards against a missing value.
                get { return Convert.ToDecimal(this["price"]); }
                set { this["price"] = value; }
            }
            #endregion

            #region RenewPrice  FIELD:renew_price
            /// <summary>
            /// Renew Product price
            /// </summary>
            public decimal RenewPrice
            {
                get { 
                    // Checks for both a null reference and DBNull, returning 0.0M in either case,
                    // so a product with no renewal price reads as 0.
                    if(this["renew_price"]==null || this["renew_price"]==DBNull.Value)
                        return 0.0M;

                    return Convert.ToDecimal(this["renew_price"]); 
                }
                set { this["renew_price"] = value; }
            }
            #endregion

            #region Site FIELD:site
            public string Site
            {
                get { return this["site"].ToString(); }
                set { this["site"] = value; }
            }
            #endregion

            #region CategoryId
            /// <summary>
            /// Product category ID
            /// </summary>
            public long CategoryId
            {
                // Converted directly, so a NULL category_id throws instead of reading as 0.
                get { return Convert.ToInt64(this["category_id"]); }
                set { this["category_id"] = value; }
            }
            #endregion

            #region AvaliationPeriod FIELD:avaliation_period
            public long AvaliationPeriod
            {
                get { 
                    // Returns a long, unlike the int license and revaluation periods; a NULL value
                    // reads as 0.
                    if(this["avaliation_period"]==DBNull.Value)
                        return 0;

                    return Convert.ToInt64(this["avaliation_period"]); 
                }
                set { this["avaliation_period"] = value; }
            }
            #endregion

            #region CompanyId
            /// <summary>
            /// Product belongs to this Company
            /// </summary>
            public long CompanyId
            {
                get { return Convert.ToInt64(this["company_id"]); }
                set { this["company_id"] = value; }
            }
            #endregion

            #region Product Type
            public Int32 ProductType
            {
                get { 
                    // A NULL or missing product_type reads as 0, so 0 is also what an unset type
                    // looks like.
                    if(this["product_type"]==DBNull.Value || this["product_type"]==null)
                        return 0;

                    return System.Convert.ToInt32(this["product_type"]); 
                }
                set { this["product_type"] = value; }
            }
            #endregion

            #region Old_Product_ID  FIELD:OLD_PRODUCT_ID
            public long OldProductId
            {
                get {
                    // A NULL old_product_id reads as 0.
                    if(this["old_product_id"]==DBNull.Value)
                        return 0;

                    return Convert.ToInt64(this["old_product_id"]);
                 }
                set { this["old_product_id"] = value; }
            }
            #endregion

            #region Active  FIELD:active
            public bool Active
            {
                get { 
                    // NULL counts as inactive, which matches SelectCustomerToBuyProducts: its
                    // p.active=? filter, bound to true, leaves NULL rows out as well.
                    if(this["active"]==DBNull.Value)    
                        return false;

                    return Convert.ToBoolean(this["active"]); 
                }
                set { this["active"] = value; }
            }
            #endregion

            #region Old_software_key  FIELD:old_software_key
            public string OldSoftwareKey
            {
                get {
                    // Returns string.Empty for DBNull, the same result the ToString getters give.
                    if (this["old_software_key"] == DBNull.Value)
                        return string.Empty;

                    return Convert.ToString(this["old_software_key"]); 
                }
                set { this["old_software_key"] = value; }
            }
            #endregion

            #region Release_license_email_content    FIELD:release_license_email_content
            /// <summary>
            /// Conteúdo do email de liberação
            /// </summary>
            public string ReleaseLicenseEmailContent
            {
                get { return this["release_license_email_content"].ToString(); }
                set { this["release_license_email_content"] = value; }
            }
            #endregion

            #region release_license_email_subject
            /// <summary>
            /// Conteúdo do assunto do email de liberação
            /// </summary>
            public string ReleaseLicenseEmailSubject
            {
                get { return this["release_license_email_subject"].ToString(); }
                set { this["release_license_email_subject"] = value; }
            }
            #endregion

            #region Contract  FIELD:contract
            public string Contract
            {
                get { 
                    return this["contract"].ToString(); 
                }
                set { this["contract"] = value; }
            }
            #endregion

        #endregion

        #region Métodos obrigatórios da classe DataObject
            public override DataObject CreateNew()
            {
                // Returns a blank Product with no row loaded.
                return new Product();
            }

            /// <summary>
            /// Preenche os campos que não devem ser alterados
            /// Eg.:  id
            /// </summary>
            protected override string[] ReadOnlyFields
            {
                // Both key arrays name only ID, the column that identifies the row; a new array is
                // built on every read.
                get { return new string[] { "ID" }; }
            }

            /// <summary>
            /// Preenche quais são os campos que constituem uma chave primaria 
            /// </summary>
            protected override string[] PrimaryKeyFields
            {
                get { return new string[] { "ID" }; }
            }
        #endregion

        #region Métodos de consulta 
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectAll()
        {
            // Returns every product row, unfiltered and unsorted, as a DataSet instead of as
            // Product objects.
            string strSQL = "select * from product";
            DataSet dset = SoftwareErpDataObjectRow.DataSource(strSQL); 
            return dset;
        }
        /// <summary>
        /// Seleciona o product pelo ID
        /// </summary>
        /// <param name="lngID">Product ID</param>
        /// <returns>Product Object</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Product> SelectByID(long lngID)
        {
            string strSQL = @"select * from product where id=?";
            // A fresh Product runs the query and fills the supplied list, and the as cast hands
            // that list back; since ID is the primary key, the list holds at most one product.
            return new Product().SelectInternal(new List<Product>(), strSQL, lngID) as List<Product>;
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Product> SelectByObject(object objProduct)
        {
            string strSQL = "select * from product where id=?";
            // Takes the key as object so a bound control can pass its key value: Convert.ToInt64
            // turns the string "42" or a boxed int 42 into 42L, and throws on text that is not a
            // number.
            return new Product().SelectInternal(new List<Product>(), strSQL, Convert.ToInt64(objProduct)) as List<Product>;
        }
        /// <summary>
        /// Seleciona os products por uma categoria
        /// </summary>
        /// <param name="lngCategoryID">Category ID</param>
        /// <returns>Products of the category</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Product> SelectByCategoryID(long lngCategoryID)
        {
            string strSQL = "select * from product where category_id=?";
            // Returns every product in the category, active or not; an unknown category gives an
            // empty list.
            return new Product().SelectInternal(new List<Product>(), strSQL, lngCategoryID) as List<Product>;
        }

        /// <summary>
        /// Seleciona os products por completo via find
        /// </summary>
        /// <param name="strFindExpression">FIND express</param>
        /// <returns>Product dataset</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression)
        {
            // passa os campos para as expressões jogar no select
            string[] strFields = { "p.name", "p.small_description" };
            // SQLFormat.SuperLike builds a condition over name and small_description from the find
            // text, joining its parts with AND, and that condition is placed directly after where.
            string strSQL = "select * from product p where " +
                            SQLFormat.SuperLike(strFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND);
            // The leading space keeps order by from running into the last token of the condition;
            // rows come back sorted by name.
            strSQL += " order by name ";
            DataSet dset = SoftwareErpDataObjectRow.DataSource(strSQL); 
            return dset;
        }


        /// <summary>
        /// Seleciona um Produto pelo seu namespace
        /// </summary>
        public static Product SelectByNamespace(string productNamespace)
        {
            string strSQL = @"select * from product where product_namespace=?";
            // The namespace is bound as a parameter; if several products share it, only the first
            // row returned is kept.
            List<Product> result = new Product().SelectInternal(new List<Product>(), strSQL, productNamespace) as List<Product>;
            
            if(result.Count >0)
                return result[0];

            // No match gives null here, while SelectByOldID always returns an object.
            return null;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        /// <summary>
        /// Seleciona todos os produtos da categoria informada e mostra se o consumidor já tem licença do software em questão
        /// </summary>
        public static DataSet SelectCustomerToBuyProducts(long lngCategoryID,long lngCustomerID)
        {

            // A customer id of 0 is sent as -1, so the OldLicenses subquery counts licenses whose
            // customer_id is -1 instead of 0.
            if (lngCustomerID==0)
                lngCustomerID = -1;


            // Produces one row per active product in the category. The aliases RenewPrice and
            // SmallDescription match the property names, and OldLicenses counts the license rows
            // for this customer and product, e.g. 2 when two such rows exist and 0 when none do.
            string strSQLTheBest = @"  SELECT  p.id ,p.price,p.renew_price as RenewPrice, 
                                        p.description,p.name,
                                        p.small_description as SmallDescription,
                                        (SELECT count(l.id) FROM license l WHERE l.customer_id=? and l.product_id=p.id ) AS OldLicenses
                                FROM    product p
                                WHERE   p.category_id=? AND p.active=?";

            // Arguments follow the order of the ? marks: customer id for the subquery, then
            // category id, then true for active; swapping the first two would swap the filters.
            return SoftwareErpDataObjectRow.DataSource(strSQLTheBest, lngCustomerID, lngCategoryID,true);
        }
        #endregion

        #region Métodos de ativação do objeto do banco 

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static void Update(Product objProduct)
        {
            // The static wrappers give data-bound controls attribute-marked entry points; each one
            // only forwards to the object's own Update, Insert or Delete.
            objProduct.Update();
        }


        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static void Insert(Product objProduct)
        {
            objProduct.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Product objProduct)
        {
            objProduct.Delete();
        }
        #endregion
    
        public static Product SelectByOldID(long lngOldProductID)
        {
            // Never returns null; what the object holds when no row has this old_product_id
            // depends on SelectInternal.
            Product objProduct = new Product();
            objProduct.SelectInternal("select * from product where old_product_id=?", lngOldProductID);
            return objProduct;
        }
   }
}
