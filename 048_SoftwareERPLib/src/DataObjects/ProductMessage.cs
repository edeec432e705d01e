/*
 * Maps one PRODUCT_MESSAGE row to typed properties and offers static methods that data-bound
 * callers can use to list, insert, update and delete messages. A constructor loads a row by id
 * through the base SelectInternal, and each property reads or writes its column through the base
 * indexer. The static Insert, Update and Delete pass the call to the instance methods and hand the
 * object back. List queries either fill a typed list through SelectInternal or return a DataSet
 * from SoftwareErpDataObjectRow.DataSource, which rewrites the product table name for the current
 * profile. Expiry checks compare expiration_date with the local clock at the moment of the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// DataObject(true) marks the class for component-model data-source tools, which then offer the
    /// static methods tagged with DataObjectMethodAttribute as its select, insert, update and
    /// delete operations.
    /// </summary>
    [DataObject(true)]
    public class ProductMessage : DataObject
    {
        /// <summary>
        /// Passes the table name to the base class; the other constructor and the static selects
        /// all start from this one.
        /// </summary>
        public ProductMessage()
            : base("PRODUCT_MESSAGE")
        {
        }

        public ProductMessage(long lngID)
            : this()
        {
            // The id is bound to the ? placeholder as a parameter, so the query text stays the
            // same for every id.
            SelectInternal("SELECT * FROM PRODUCT_MESSAGE WHERE id = ?", lngID);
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

        public long ProductID
        {
            get
            {
                // A NULL product_id reads as 0, so callers see 0 where no product is linked.
                if (this["PRODUCT_ID"] == DBNull.Value)
                    return 0;

                return Convert.ToInt64(this["PRODUCT_ID"]);
            }
            set
            {
                this["PRODUCT_ID"] = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                // There is no null check here, and Convert.ToDateTime throws InvalidCastException
                // on DBNull, so a row with a NULL start_date can't be read through this property;
                // the same holds for ExpirationDate.
                return Convert.ToDateTime(this["start_date"]);
            }
            set
            {
                this["start_date"] = value;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return Convert.ToDateTime(this["expiration_date"]);
            }
            set
            {
                this["expiration_date"] = value;
            }
        }

        public int Level
        {
            get
            {
                // NULL reads as 0. Other values are narrowed with Convert.ToInt16, which throws
                // OverflowException outside -32768..32767, and are then widened back to int.
                if (this["level"] == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt16(this["level"]);
            }
            set { this["level"] = value; }
        }


        public string Title
        {
            get
            {
                // Convert.ToString turns DBNull into an empty string, so a NULL title reads as ""
                // and not as null.
                return Convert.ToString(this["title"]);
            }
            set
            {
                this["title"] = value;
            }
        }

        public string Content
        {
            get
            {
                return Convert.ToString(this["content"]);
            }
            set
            {
                this["content"] = value;
            }
        }

        public override DataObject CreateNew()
        {
            return new ProductMessage();
        }

        /// <summary>
        /// ID is both the only read-only field and the only key column; the base class gets both
        /// lists through these overrides.
        /// </summary>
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

        #region  DataBaseMetods

        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static ProductMessage Update(ProductMessage objProductMessage)
        {
            // Returns the same instance after saving, so a data-bound caller gets the updated
            // object back.
            objProductMessage.Update();
            return objProductMessage;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static ProductMessage Insert(ProductMessage objProductMessage)
        {
            objProductMessage.Insert();
            return objProductMessage;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(ProductMessage objProductMessage)
        {
            objProductMessage.Delete();
        }

        
        #endregion

        #region  Select Metods

        
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<ProductMessage> SelectByID(long lngID)
        {


            string sqlexp = "select * from product_message where id=?";

            // The one-element array fills the params argument directly, exactly as passing lngID
            // alone would. The base returns an IList, which is cast back with as.
            return new ProductMessage().SelectInternal(new List<ProductMessage>(), sqlexp, new object[1] { lngID }) as List<ProductMessage>;

        }

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression)
        {
            
            // These are the columns the find expression is matched against; SQLFormat.SuperLike
            // builds the WHERE condition from them using the AND and OR options given.
            String[] strFields = new string[] 
            {      "p.name" 
                  ,"pm.title"
                  ,"p.small_description"
            };
            

            // The inner join leaves out messages whose product_id is NULL or points to no product.
            // Because the text contains " product ", DataSource swaps in
            // product_by_profile(ProfileID) before the query runs.
            string strSql = @"select p.name,pm.* from product p inner join product_message pm on (pm.product_id=p.id)  where " + SQLFormat.SuperLike(strFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            strSql += " order by pm.id ";
            return SoftwareErpDataObjectRow.DataSource(strSql);
            
        }

        internal static bool HasNotExpired(long lngProductID)
        {
            
            // Uses the same product and expiration_date test as SelectNotExpired, but each call
            // reads DateTime.Now on its own, so two calls can disagree right at an expiry moment.
            string strSQL = "select count(id) from product_message where product_id=? and expiration_date>?";
            object objCount = ExecuteScalar(strSQL, lngProductID,DateTime.Now);
            // A DBNull result gives false. Any other count goes through Convert.ToBoolean, so 0
            // gives false and a count of 3 gives true.
            if (objCount == DBNull.Value)
                return false;
            else
                return Convert.ToBoolean(objCount);
        }


        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<ProductMessage> SelectNotExpired(long lngProductID)
        {
            // Rows are sorted by newest start_date first. A message that expires exactly at the
            // current instant is left out because the test is a strict >.
            string sqlexp = "select * from product_message where product_id=? and expiration_date>? order by start_date desc";

            return new ProductMessage().SelectInternal(new List<ProductMessage>(), sqlexp, new object[2] { lngProductID, DateTime.Now }) as List<ProductMessage>;
        }
        #endregion

        
    }
}
