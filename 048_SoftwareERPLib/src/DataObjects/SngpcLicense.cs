/*
 * Maps rows of sngpc_license to SngpcLicense objects through the DataObject base; each row belongs
 * to a license and keeps a shop name plus the last send and last informed dates. Objects load by
 * their own id, by license id through GetFromLicense, or as lists. Static Insert, Update and
 * Delete wrappers forward to the instance methods for data binding. SelectByCustomerID returns a
 * DataSet that joins these rows with their licenses for one customer. Comparing by ID lets lists
 * be sorted in id order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using SoftwareERP.Lib.Util;
using Convert = System.Convert;
using SoftwareErpDataObjectRow = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Also implements IComparable&lt;SngpcLicense&gt;, comparing by ID only.
    /// </summary>
    [DataObject]
    public class SngpcLicense : DataObject, IComparable<SngpcLicense>
    {
        /// <summary>
        ///  Construtor
        /// </summary>
        public SngpcLicense()
            : base( "SNGPC_LICENSE", null )
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public SngpcLicense(long lngLicenseID)
            : this()
        {
            // Despite the parameter name, the value is matched against the id column, not
            // license_id. GetFromLicense looks a row up by license instead.
            SelectInternal( "SELECT * FROM sngpc_license WHERE id=?", lngLicenseID );
        }

        #region Propriedades

        public long ID
        {
            get
            {
                // Throws InvalidCastException on DBNull, unlike LicenseID, which maps DBNull to 0.
                return Convert.ToInt64( this[ "ID" ] );

            }
            set
            {
                this[ "ID" ] = value;
            }
        }

        public long LicenseID
        {
            get
            {
                // A NULL LICENSE_ID reads as 0 rather than throwing.
                if ( this[ "LICENSE_ID" ] == DBNull.Value )
                    return 0;
                else
                return Convert.ToInt64( this[ "LICENSE_ID" ] );
            }
            set
            {
                this[ "LICENSE_ID" ] = value;
            }

        }
        /// <summary>
        /// Data do último envio do Sngpc
        /// </summary>
        public DateTime LastSendDate
        {
            get
            {
                // A NULL date reads as DateTime.MinValue, earlier than any real date;
                // LastInformedDate does the same.
                if ( this[ "LAST_SEND_DATE" ] == DBNull.Value )
                    return DateTime.MinValue;
                else
                    return  Convert.ToDateTime(this[ "LAST_SEND_DATE" ]);
            }
            set
            {
                this[ "LAST_SEND_DATE" ] = value;
            }

        }

        /// <summary>
        /// Data da última informação para o cliente
        /// </summary>
        public  DateTime LastInformedDate
        {
            get
            {
                if ( this[ "LAST_INFORMED_DATE" ] == DBNull.Value )
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime( this[ "LAST_INFORMED_DATE" ] );
            }
            set
            {
                this[ "LAST_INFORMED_DATE" ] = value;
            }

        }

        /// <summary>
        /// Nome da Loja
        /// </summary>
        public string ShopName
        {
            get
            {
                // DBNull reads as an empty string.
                return Convert.ToString( this[ "SHOP_NAME" ] );
            }
            set
            {
                this[ "SHOP_NAME" ] = value;
            }

        }
        #endregion

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            // Returns an empty object; no query runs.
            return new SngpcLicense();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            // ID is the only primary-key column and is also read-only.
            get { return new string[] { "ID" }; }
        }


        /// <summary>
        /// Selecionar todas as Licenças
        /// </summary>
        /// <returns>DataSet</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectAll()
        {
            // Returns all rows, unordered, as a DataSet.
            DataSet dsSngpcLicense = SoftwareErpDataObjectRow.DataSource( "select * from sngpc_license" );

            return dsSngpcLicense;
        }


        /// <summary>
        /// Busca uma Licença pelo id
        /// </summary>
        /// <param name="lngID">Id da Licença</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<SngpcLicense> SelectByID( long lngID )
        {
            string strSQL = "select * from sngpc_license where id=?";

            // Rows with the matching id fill a new list of objects.
            return (List<SngpcLicense>)new SngpcLicense().SelectInternal( new List<SngpcLicense>(), strSQL, lngID );
        }

        /// <summary>
        /// Busca uma Licença por um objeto
        /// </summary>
        /// <param name="objLicense">Objeto Licença</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<SngpcLicense> SelectByObject( object objLicense )
        {
            string strSQL = "select * from sngpc_license where id=?";

            // Convert.ToInt64 accepts any convertible key; null becomes 0 and queries id 0.
            return (List<SngpcLicense>)new SngpcLicense().SelectInternal( new List<SngpcLicense>(), strSQL, Convert.ToInt64( objLicense ) );
        }

        /// <summary>
        /// Atualizar uma Licença
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Update )]
        public static void Update( SngpcLicense objLicense )
        {
            // A null argument throws NullReferenceException; Insert and Delete forward the same
            // way.
            objLicense.Update();
        }

        /// <summary>
        /// Inserir uma nova Licença
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Insert )]
        public static void Insert( SngpcLicense objLicense )
        {
            objLicense.Insert();
        }

        /// <summary>
        /// Deletar uma Licença
        /// </summary>
        /// <param name="objLicense">objeto</param>
        [DataObjectMethod( DataObjectMethodType.Delete )]
        public static void Delete( SngpcLicense objLicense )
        {
            objLicense.Delete();
        }

        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectByCustomerID( long lngCustomerID )
        {

            // The aliases give the DataSet columns the property names, such as LastSendDate and
            // ExpirationDate. The inner join leaves out licenses that have no sngpc_license row.
            string strSQL = @" select sl.last_informed_date as LastInformedDate,
                                sl.last_send_date as LastSendDate,
                                sl.shop_name as ShopName,
                                l.id,
                               l.expiration_date as ExpirationDate,
                                l.last_access_date as LastAccessDate,
                                l.start_date as StartDate,
                                l.purchase_id as PurchaseID,
                               l.license_params as LicenseParams, l.activated,l.length 
                               from license l inner join sngpc_license sl on(l.id = sl.license_id) 
                               where l.customer_id = ?";

            // Puts the newest expiration date first.
            strSQL += " order by l.expiration_date desc ";

            return SoftwareErpDataObjectRow.DataSource(strSQL, lngCustomerID );
        }

        public int CompareTo(SngpcLicense other)
        {
            // Orders by ID ascending; a null other throws NullReferenceException.
            return this.ID.CompareTo( other.ID );
        }


        public static SngpcLicense GetFromLicense( long lngLicenseID )
        {
            SngpcLicense objSngpcLicense = new SngpcLicense();
            // Loads into the new object the row whose license_id matches, and returns that single
            // object rather than a list.
            objSngpcLicense.SelectInternal( "SELECT * FROM sngpc_license WHERE  license_id=? ", lngLicenseID );
            return objSngpcLicense;
        }
        
    }

}
