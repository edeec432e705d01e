/*
 * Maps rows of the customer table to typed objects on top of a DataObject base class that holds
 * column values by name, and offers static select, insert, update and delete methods tagged with
 * DataObjectMethod attributes for data binding. Constructors bind the instance to the "CUSTOMER"
 * table and can load one row by id, while each property reads and writes one column through the
 * base indexer. Finders either return a raw DataSet from SoftwareErpDataObjectRow.DataSource or
 * fill a List<Customer> through SelectInternal, with values bound to the "?" placeholders in
 * order. The active-customer queries join license rows to customers and keep those whose license
 * for a product was accessed within the last 15 days.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace SoftwareERP.Lib.DataObjects
{
	[DataObject()]
	public class Customer: DataObject
	{
        #region Construtores
        /// <summary>
        /// Every other constructor chains here, so the table name is set before any query runs.
        /// </summary>
        public Customer() : base("CUSTOMER") { }

        public Customer(long lngCustomerID)
            : this()
        {
            // The single "?" placeholder is bound to lngCustomerID. The this() chain guarantees
            // the base table name is already in place.
            SelectInternal("SELECT * FROM customer WHERE id=?", lngCustomerID);
        } 
        #endregion

        #region Propriedades

        public long ID
		{
			// Unlike the integer getters below, this one has no null or DBNull check, so a DBNull
			// value here would make Convert.ToInt64 throw InvalidCastException.
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

        public int DocumentType
        {
            get
            {
                // Both null and DBNull map to 0, so an unset document_type reads as 0 instead of
                // throwing.
                return (this["document_type"] == null || this["document_type"] == DBNull.Value) ? 0 : Convert.ToInt32(this["document_type"]); 
            }
            set { this["document_type"] = value; }
        }

        public int CustomerType
        {
            // The 0 passed to DataConvert.ToInt32 is the fallback value.
            get { return DataConvert.ToInt32(this["customer_type"], 0); }
            set { this["customer_type"] = value; }
        }

        public int Status
        {
            get
            {
                // Only DBNull is tested here, but a plain null still yields 0 because
                // Convert.ToInt32(null) returns 0.
                return this["status"] == DBNull.Value ? 0 : Convert.ToInt32(this["status"]);
            }
            set
            {
                this["status"] = value;
            }
        }

		public string Name
		{
			// Convert.ToString gives an empty string for both null and DBNull, so the string
			// getters in this class never return null.
			get{return Convert.ToString(this["name"]); }
            // The name is stored upper-cased, so "ana" is saved as "ANA". A null value throws
            // NullReferenceException at ToUpper; the same applies to ContactName, Address and
            // City.
            set { this["name"] = value.ToUpper(); }
		}

        public string SignupState
        {
            get { return Convert.ToString(this["signup_state"]); }
            set { this["signup_state"] = value; }
        }

        public string Neighborhood
        {
            get { return Convert.ToString(this["neighborhood"]); }
            set { this["neighborhood"] =value; }
        }

        public int AddressNumber
        {
            // A DBNull address number reads as 0.
            get { return this["address_number"] == DBNull.Value?0:Convert.ToInt32(this["address_number"]); }
            set { this["address_number"] = value; }
        }

        public string ContactName
        {
            get { return Convert.ToString(this["contact_name"]); }
            set { this["contact_name"] = value.ToUpper(); }
        }

        public string Country
        {
            get { return Convert.ToString(this["country"]); }
            set { this["country"] = value; }
        }

        public string Document
        {
            get { return Convert.ToString(this["document"]); }
            set { this["document"] = value; }
        }

		public string Address
		{
			get{return Convert.ToString(this["address"]); }
            set { this["address"] = value.ToUpper(); }
		}

        public string AdditionalAddress
        {
            get { return Convert.ToString(this["additional_address"]); }
            set { this["additional_address"] = value; }
        }

        public string City
        {
            get { return Convert.ToString(this["city"]); }
            set { this["city"] = value.ToUpper(); }
        }

        public string State
        {
            get { return Convert.ToString(this["state"]); }
            set { this["state"] = value; }
        }

        public string ZipCode
        {
            get { return Convert.ToString(this["zip_code"]); }
            set { this["zip_code"] = value; }
        }

        public string Telephone
        {
            get { return Convert.ToString(this["telephone"]); }
            set { this["telephone"] = value; }
        }

        public string Password
        {
            get { return Convert.ToString(this["password"]); }
            set { this["password"] = value; }
        }

        public string Email
        {
            get { return Convert.ToString(this["email"]); }
            set { this["email"] = value; }
        }

        public string FinancialEmail
        {
            // The empty string passed to DataConvert.ToString is the fallback value.
            get { return DataConvert.ToString(this["financial_email"],""); }
            set { this["financial_email"] = value; }
        }

        public long VendorID
        {
            get { return DataConvert.ToInt64(this["vendor_id"], 0); }
            set { this["vendor_id"] = value; }
        }
        #endregion

        public override DataObject CreateNew()
		{
			// Returns a new, empty Customer, so code that holds only a DataObject can still create
			// objects of this class.
			return new Customer();
		}

		protected override string[] ReadOnlyFields
		{
			get
			{
				// Marks ID as read-only. It is also the only primary-key field listed below.
				return new string[]{"ID"};
			}
		}
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[] {"ID"};
			}
		}

        #region Metodos Static

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectAll()
		{
            string strSQL = "select * from customer";
            // Returns every column as an untyped DataSet, with no Customer objects built.
            System.Data.DataSet dsTable = SoftwareErpDataObjectRow.DataSource(strSQL);
            return dsTable;
		}

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Customer> SelectAllCustomers()
        {
            string strSQL = "select * from customer ";
            // The "as" cast gives null if SelectInternal returns something other than a
            // List<Customer>.
            return new Customer().SelectInternal(new List<Customer>(), strSQL) as List<Customer>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Customer> SelectByID(long lngID)
        {
            string strSQL = "select * from customer where id=?";
            return new Customer().SelectInternal(new List<Customer>(), strSQL, lngID) as List<Customer>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Customer> SelectByObject(object objCustomer)
        {
            string strSQL = "select * from customer where id=?";
            // The argument can be any value Convert can turn into a long: the string "42" selects
            // id 42, and null becomes id 0.
            return new Customer().SelectInternal(new List<Customer>(), strSQL, Convert.ToInt64(objCustomer)) as List<Customer>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectByFind(string strFindExpression)
        {
            // SQLFormat.SuperLike builds the WHERE condition from these columns, the search text
            // and the two logic operators.
            string[] strFindFields = new string[] { "c.id", "c.name", "c.document",
                                                    "c.city", "c.telephone","c.email",
                                                    "c.state"};

            // Only five columns are returned, sorted by name.
            string strSQL = "select c.name,c.id,c.city,c.state,c.email from customer c where " + SQLFormat.SuperLike(strFindFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            strSQL += " order by name ";
            System.Data.DataSet dsTable = SoftwareErpDataObjectRow.DataSource(strSQL);
            return dsTable;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectByFind(string strFindExpression, long VendorID)
        {
            string[] strFindFields = new string[] { "c.id", "c.name", "c.document",
                                                    "c.city", "c.telephone","c.email",
                                                    "c.state"};

            string strSQL = "select c.name,c.id,c.city,c.state,c.email from customer c where " + SQLFormat.SuperLike(strFindFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            // The vendor filter is joined to the SuperLike condition with AND. VendorID is the
            // only bound parameter.
            strSQL += " AND c.vendor_id = ?";
            strSQL += " order by name ";
            System.Data.DataSet dsTable = SoftwareErpDataObjectRow.DataSource(strSQL, VendorID);
            return dsTable;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static Customer Update(Customer objCustomer)
        {
            // The "as" cast yields null if the base Update does not return a Customer.
            return objCustomer.Update() as Customer;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static Customer Insert(Customer objCustomer)
        {
            // Returns the same instance that was passed in, after the insert.
            objCustomer.Insert();
            return objCustomer;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(Customer objCustomer)
        {
            objCustomer.Delete();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static Customer SelectByEmail(string strEmail)
        {
            Customer objCustomer = new Customer();
            // The condition comes from SQLFormat.Like on the email column. The object is returned
            // whether or not a row was loaded.
            objCustomer.SelectInternal("SELECT * FROM customer WHERE " + SQLFormat.Like("email", strEmail));
            return objCustomer;
        } 
        #endregion

        #region Metodos Static Estaticos

        public static List<Customer> SelectAtiveCustomers(long lngProductId, string stateName, string strCityName) {
            // The cutoff is midnight 15 days before today. For example, a call at 14:00 on day 20
            // of a month gives midnight at the start of day 5, and the strict ">" below excludes
            // an access at exactly that instant.
            DateTime xDate = DateTime.Now.Date.AddDays(-15);
            String strSQL;

            strSQL = "SELECT c.id,c.name,c.state,c.city ";
            strSQL += " FROM license l inner join customer c on ( c.id=l.customer_id ) ";
            // The placeholders are bound in the order xDate, then lngProductId, which matches the
            // arguments passed to SelectInternal.
            strSQL += " WHERE  l.last_access_date > ?  AND l.product_id = ? ";
            // Only an exact empty string skips this filter. A null stateName is not equal to
            // String.Empty, so it still adds a Like clause. The same holds for strCityName.
            if (stateName != String.Empty)
                strSQL += " AND " + SQLFormat.Like("c.state", stateName);
            if (strCityName != String.Empty)
                strSQL += " AND " + SQLFormat.Like("c.city", strCityName);

            // Grouping on all four selected columns turns a customer with several matching
            // licenses into a single row.
            strSQL += " group by c.state,c.city,c.id,c.name ";
            strSQL += " order by c.state,c.city,c.id,c.name ";

            // Only id, name, state and city are selected, so these are the only columns the
            // returned customers are filled from.
            return new Customer().SelectInternal(new List<Customer>(),
                                                  strSQL,
                                                  xDate,
                                                  lngProductId) as List<Customer>;

        }

        public static List<Customer> SelectAtiveCustomers(int lngProductId)
        {
            // The int product id widens to long, and the two empty strings skip both location
            // filters.
            return SelectAtiveCustomers(lngProductId, String.Empty, String.Empty);
        }

        public static List<Customer> SelectAtiveCustomers(int lngProductId, string stateName)
        {
            // Filters by state only. The empty city skips the city filter.
            return SelectAtiveCustomers(lngProductId, stateName, String.Empty);
        }

        #endregion
    }
}
