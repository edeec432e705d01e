/*
 * Maps one row of the company table to a typed object and offers static query and write methods
 * for data-bound UI. Each property reads or writes a named column through the inherited indexer
 * and converts the value on the way out. The constructor that takes an ID loads the row when the
 * object is created. SelectAll and SelectByFind build SQL with positional ? parameters; when the
 * shared SoftwareErpDataObject.ProfileID is above zero, they join rel_profile_company so that only
 * companies linked to that profile come back. The static Update, Insert and Delete methods
 * delegate to the instance methods of the base class.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ComponentModel;

#endregion 

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Cadastro de Empresas
    /// </summary>
    [DataObjectAttribute()]
    public class Company : SoftwareERP.Lib.DataObjects.SoftwareErpDataObject
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public Company() : base("COMPANY")
        {
        
        }//public Company() : base("COMPANY")
        
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="lngCompanyID">ID</param>
        public Company(long lngCompanyID) : this()
        {
            // Loads the company row through a positional ? parameter, so the ID is bound and never
            // concatenated into the SQL text.
            SelectInternal("SELECT * FROM company WHERE id=?", new object[] { lngCompanyID });
        
        }//public Company(long lngCompanyID) : this()

        /// <summary>
        /// Column key "ID" is upper case here, while other columns use lower-case keys; the same
        /// spelling is used in ReadOnlyFields and PrimaryKeyFields.
        /// </summary>
        public long ID
        {
            // Convert.ToInt64 accepts whatever numeric type the provider returns, for example an
            // int or a decimal, and widens it to long.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        public string Name
        {
            // Calls ToString on the stored value directly, unlike SignupState, which goes through
            // Convert.ToString.
            get { return this["name"].ToString(); }
            set { this["name"] = value; }
        }

        /// <summary>
        /// Estado onde a empresa esta registrada
        /// </summary>
        public string SignupState
        {
            // Convert.ToString turns both null and DBNull into an empty string, so the getter
            // returns "" for a missing state.
            get { return Convert.ToString(this["signup_state"]); }
            set { this["signup_state"] = value; }
        }

        /// <summary>
        /// Fantasia
        /// </summary>
        public string AssumedName
        {
            get { return this["assumed_name"].ToString(); }
            set { this["assumed_name"] = value; }
        }

        /// <summary>
        /// Numero 
        /// </summary>
        public int AddressNumber
        {
            get {
                // A NULL column is reported as 0, so callers cannot tell an empty number from a
                // stored zero.
                if (this["address_number"] == System.DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt32(this["address_number"]); 
            }
            // The setter always stores an int, so a 0 assigned here is saved as 0, not as NULL.
            set { this["address_number"] = value; }
        }

        /// <summary>
        /// CNPJ
        /// </summary>
        public string Document
        {
            // Holds the company's registry number (CNPJ) as free text; no format is checked here.
            get { return this["document"].ToString(); }
            set { this["document"] = value; }
        }
        /// <summary>
        /// Bairro
        /// </summary>
        public string Neighborhood
        {
            get { return this["neighborhood"].ToString(); }
            set { this["neighborhood"] = value; }
        }

        /// <summary>
        /// Pais
        /// </summary>
        public string Country
        {
            get { return this["country"].ToString(); }
            set { this["country"] = value; }
        }
        
        /// <summary>
        /// Endereco completo
        /// </summary>
        public string Address
        {
            get { return this["address"].ToString(); }
            set { this["address"] = value; }
        }
        
        /// <summary>
        /// Endereco adicional
        /// </summary>
        public string AdditionalAddress
        {
            get { return this["additional_address"].ToString(); }
            set { this["additional_address"] = value; }
        }
        
        /// <summary>
        /// Telefone
        /// </summary>
        public string Telephone
        {
            get { return this["telephone"].ToString(); }
            set { this["telephone"] = value; }
        }
        
        /// <summary>
        /// Like the other string columns, reads the stored value with ToString and writes the given
        /// string unchanged.
        /// </summary>
        public string Email
        {
            get { return this["email"].ToString(); }
            set { this["email"] = value; }
        }
        
        /// <summary>
        /// Site
        /// </summary>
        public string Site
        {
            get { return this["site"].ToString(); }
            set { this["site"] = value; }
        }

        /// <summary>
        /// Cidade
        /// </summary>
        public string City
        {
            get { return this["city"].ToString(); }
            set { this["city"] = value; }
        }

        /// <summary>
        /// Estado
        /// </summary>
        public string State
        {
            get { return this["state"].ToString(); }
            set { this["state"] = value; }
        }
        
        /// <summary>
        /// CEP
        /// </summary>
        public string ZipCode
        {
            get { return this["zip_code"].ToString(); }
            set { this["zip_code"] = value; }
        }

        /// <summary>
        /// The order, renewal, recovery and warning templates each come as a content and subject
        /// column pair, read and written the same way.
        /// </summary>
        public string OrderEmailContent
        {
            get { return this["order_email_content"].ToString(); }
            set { this["order_email_content"] = value; }
        }

        
        public string OrderEmailSubject
        {
            get { return this["order_email_subject"].ToString(); }
            set { this["order_email_subject"] = value; }
        }


        public string RenewalEmailContent
        {
            get { return this["renewal_email_content"].ToString(); }
            set { this["renewal_email_content"] = value; }
        }

        public string RenewalEmailSubject
        {
            get { return this["renewal_email_subject"].ToString(); }
            set { this["renewal_email_subject"] = value; }
        }

        public string RecoveryEmailContent
        {
            get { return this["recovery_email_content"].ToString(); }
            set { this["recovery_email_content"] = value; }
        }

        public string RecoveryEmailSubject
        {
            get { return this["recovery_email_subject"].ToString(); }
            set { this["recovery_email_subject"] = value; }
        }

        public string WarningEmailContent
        {
            get { return this["warning_email_content"].ToString(); }
            set { this["warning_email_content"] = value; }
        }

        public string WarningEmailSubject
        {
            get { return this["warning_email_subject"].ToString(); }
            set { this["warning_email_subject"] = value; }
        }

        public string DiscountMessage
        {
            // Convert.ToString gives "" when the column is null or DBNull.
            get { return Convert.ToString(this["discount_message"]); }
            set { this["discount_message"] = value; }
        }

        public decimal DiscountMinValue
        {
            // Both a null reference and DBNull yield 0, so a company with no minimum reads as a
            // minimum of 0.00.
            get { if (this["discount_min_value"] == null || this["discount_min_value"]==System.DBNull.Value) { return 0; } else { return Convert.ToDecimal(this["discount_min_value"]); } }
            set { this["discount_min_value"] = value; }
        }

        public decimal DiscountPercent
        {
            // Follows the same null and DBNull rule as DiscountMinValue; an unset percent reads as
            // 0.
            get { if (this["discount_percent"] == null || this["discount_percent"] == System.DBNull.Value) { return 0; } else { return Convert.ToDecimal(this["discount_percent"]); } }
            set { this["discount_percent"] = value; }
        }


        public decimal IcmsQuote
        {
            // Follows the same null and DBNull rule; an unset ICMS quote reads as 0.
            get { if (this["icms_quote"] == null || this["icms_quote"] == System.DBNull.Value) { return 0; } else { return Convert.ToDecimal(this["icms_quote"]); } }
            set { this["icms_quote"] = value; }
        }


#region  Metodos da classe pai

        /// <summary>
        /// Lets base-class code obtain a blank instance of this concrete type without knowing it.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Company();
        }//public override DataObject CreateNew()

        protected override string[] ReadOnlyFields
        {
            // Returns a new array on each call and names only the key column.
            get { return new string[] { "ID" }; }
        }//protected override string[] ReadOnlyFields

        protected override string[] PrimaryKeyFields
        {
            // The primary key is the single column ID, matching the column used by the loading
            // constructor and SelectByID.
            get { return new string[] { "ID" }; }
        }//protected override string[] PrimaryKeyFields

        #endregion
#region  Métodos Statics    
        
        /// <summary>
        /// DataObjectMethodAttribute marks the method for data-source designers; this overload
        /// returns the list without the extra first row.
        /// </summary>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectAll()
        {
            return SelectAll(false);
        }//public static DataSet SelectAll()

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectAll(bool blnWithAll)
        {
            // Collects the bound values in the same order as the ? placeholders appended to the
            // query.
            List<object> paramList = new List<object>();
            StringBuilder stbQuery = new StringBuilder("select c.* from company c ");
            //verifica se tem restricao de perfil
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                // The inner join drops every company that has no link row for the current profile.
                // For example, with ProfileID 3 the query becomes the join plus "order by c.name",
                // and paramList holds [3].
                stbQuery.Append(" inner join rel_profile_company  rpc on (rpc.company_id=c.id and rpc.profile_id=? ) ");
                paramList.Add(SoftwareErpDataObject.ProfileID);
            }//if (SoftwareErpDataObject.ProfileID > 0)

            // The text before this always ends with a space, so no separator is needed.
            stbQuery.Append("order by c.name");


            // Returns a DataSet rather than Company objects, so the rows carry every column of
            // company.
            System.Data.DataSet d = SoftwareErpDataObjectRow.DataSource(stbQuery.ToString(), paramList.ToArray()); ;

            if (blnWithAll == true)
            {
                // Adds a row named "Todas" with id -1 that exists only in the returned DataSet; it
                // is never written to the database. Its other columns keep the table's defaults.
                System.Data.DataRow dr = d.Tables[0].NewRow();
                dr["id"] = -1;
                dr["name"] = "Todas";
                // InsertAt 0 places it before the name-ordered rows, so it shows first in a list.
                d.Tables[0].Rows.InsertAt(dr, 0);
            }//if (blnWithAll == true)
            return d;

        }//public static DataSet SelectAll(bool blnWithAll)
        
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<Company> SelectByID(long lngID)
        {
            string strSql;
                        
            strSql = "select * from company where id=?";
            // Returns a list even for a single key, so a missing ID gives an empty list instead of
            // an exception. No profile filter is applied here.
            return new Company().SelectInternal(new List<Company>(), strSql, new object[] { lngID }) as List<Company>;
                       
        }//public static List<Company> SelectByID(long lngID)
        
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<Company> SelectByObject(object objCompany)
        { 
            string strSql = "select * from company where id=?";
            // Convert.ToInt64 maps a null argument to 0 and throws on a value it cannot convert,
            // such as non-numeric text.
            return new Company().SelectInternal(new List<Company>(), strSql, new object[] { Convert.ToInt64(objCompany) }) as List<Company>;
            
        }//public static List<Company> SelectByObject(object objCompany)
        
        /// <summary>
        /// Busca as empresas.
        /// </summary>
        /// <param name="strFindExpression">Nome</param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectByFind(string strFindExpression)
        {
            // These are the columns the search expression is matched against.
            string[] fields = new string[] { "c.name", "c.city", "c.telephone", "c.email", "c.state" };
            List<object> paramList = new List<object>();

            
            // Selects only name, id, city and state, enough for a result list.
            StringBuilder query = new StringBuilder(" select c.name,c.id,c.city,c.state from company c ");
            //verificacao dos relacionamentos
            if (SoftwareErpDataObject.ProfileID > 0)
            {
                //verifica se tem restricao de perfil
                query.Append(" inner join rel_profile_company  rpc on (rpc.company_id=c.id and rpc.profile_id=? ) ");
                // Holds the profile value for the join's placeholder, so it must be the first
                // bound parameter.
                paramList.Add(SoftwareErpDataObject.ProfileID);
            }

            // The find expression is not added to paramList; whatever SuperLike returns becomes
            // part of the SQL text.
            query.Append(" where ").Append(SQLFormat.SuperLike(fields, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            query.Append(" order by c.name");
                        

            // Only the profile ID, when present, is passed as a bound parameter.
            return SoftwareERP.Lib.DataObjects.SoftwareErpDataObjectRow.DataSource(query.ToString(), paramList.ToArray());
        }//public static DataSet SelectByFind(string strFindExpression)
        
        /// <summary>
        /// Atualiza o registro
        /// </summary>
        /// <param name="objCompany">Objeto Company</param>
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static void Update(Company objCompany)
        {
            // Delegates to the inherited instance Update so data-bound controls can call a static
            // method.
            objCompany.Update();
        }//public static void Update(Company objCompany)
        
        /// <summary>
        /// Insere novo registro
        /// </summary>
        /// <param name="objCompany">Objeto Company</param>
        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static void Insert(Company objCompany)
        {
            // Delegates to the inherited instance Insert.
            objCompany.Insert();
        }//public static void Insert(Company objCompany)
        
        /// <summary>
        /// Remove o registro
        /// </summary>
        /// <param name="objCompany">Objeto Company</param>
        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(Company objCompany)
        {
            // Delegates to the inherited instance Delete.
            objCompany.Delete();
        }//public static void Delete(Company objCompany)
    #endregion
    }//public class Company : SoftwareErpDataObject
}//namespace SoftwareERP.Lib.DataObjects
