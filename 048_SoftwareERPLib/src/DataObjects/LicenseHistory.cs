/*
 * Stores history entries for licenses in LICENSE_HISTORY, each with a license id, a description
 * and a register date, and looks them up through the DataObject base. Lookups run queries with
 * positional ? placeholders via SelectInternal and return lists of LicenseHistory objects. Some
 * filter the history by security key; others join the license table to filter by product,
 * customer, activation and expiration. The expired-license lookup also turns a NameValueCollection
 * into extra LIKE conditions on the license parameters. DeleteByLicense removes a license's
 * history in one statement, and static Insert, Update and Delete wrappers forward to the instance
 * methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Collections.Specialized;
using System.Text;
using SoftwareERP.Lib.Util;
using Convert = System.Convert;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Marked for design-time data-source tools. Only the Insert, Update and Delete wrappers in
    /// this class carry DataObjectMethod attributes.
    /// </summary>
    [DataObject]
    public class LicenseHistory : DataObject
    {
        #region Construtores
        /// <summary>
        ///  Construtor
        /// </summary>
        public LicenseHistory()
            : base( "LICENSE_HISTORY", null )
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public LicenseHistory(long lngID)
            : this()
        {
            // Loads the row whose id matches into this newly built object.
            SelectInternal( "select * from LICENSE_HISTORY where id=?", lngID );
        }
        #endregion
        
        #region Propriedades

        public long ID
        {
            get
            {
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
                // Throws InvalidCastException if LICENSE_ID is DBNull, since Convert.ToInt64 has
                // no DBNull case.
                return Convert.ToInt64( this[ "LICENSE_ID" ] );
            }
            set
            {
                this[ "LICENSE_ID" ] = value;
            }

        }

        public string Description
        {
            get
            {
                // A DBNull description reads as an empty string through Convert.ToString.
                return Convert.ToString( this[ "description" ] );
            }
            set
            {
                this[ "description" ] = value;
            }
        }

        public DateTime RegisterDate
        {
            get
            {
                // A NULL register date reads as DateTime.MinValue, which compares earlier than any
                // real date.
                if ( this[ "register_date" ] == DBNull.Value )
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime( this[ "register_date" ] );
            }
            set
            {
                this[ "register_date" ] = value;
            }
        }
        #endregion

        #region Informações gerais

        /// <summary>
        /// Returns an empty LicenseHistory from the parameterless constructor; no query runs.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new LicenseHistory();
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
        #endregion

        #region Selects

        /// <summary>
        /// Atualizar um histórico de licença
        /// </summary>
        /// <param name="objLicenseHistory">Objeto histórico de licença</param>
        [DataObjectMethod( DataObjectMethodType.Update )]
        public static void Update( LicenseHistory objLicenseHistory )
        {
            // A null argument throws NullReferenceException; Insert and Delete forward the same
            // way.
            objLicenseHistory.Update();
        }

        /// <summary>
        /// Inserir um novo histórico de licença
        /// </summary>
        /// <param name="objLicenseHistory">Objeto histórico de licença</param>
        [DataObjectMethod( DataObjectMethodType.Insert )]
        public static void Insert( LicenseHistory objLicenseHistory )
        {
            objLicenseHistory.Insert();
        }

        /// <summary>
        /// Deletar um histórico de licença
        /// </summary>
        /// <param name="objLicenseHistory">Objeto histórico de licença</param>
        [DataObjectMethod( DataObjectMethodType.Delete )]
        public static void Delete( LicenseHistory objLicenseHistory )
        {
            objLicenseHistory.Delete();
        }


        /// <summary>
        /// Returns all history entries of the license, in no set order, since the query has no
        /// ORDER BY.
        /// </summary>
        public static List<LicenseHistory> SelectByLicense( long lngLicenseID )
        {
            string strSQL = @"select * from LICENSE_HISTORY where license_id=?";
            return (List<LicenseHistory>)new LicenseHistory().SelectInternal( new List<LicenseHistory>()
                                                                                                                                                        , strSQL
                                                                                                                                                        , lngLicenseID
                                                                                                                                                      );
        }

        public static List<LicenseHistory> SelectByLicense( long lngLicenseID, string strSecurityKey )
        {
            // Both arguments bind in the order of the placeholders: license id first, then the
            // security key matched against security_key.
            string strSQL = @"select * from LICENSE_HISTORY where license_id=? and security_key = ? ";
            return (List<LicenseHistory>)new LicenseHistory().SelectInternal( new List<LicenseHistory>()
                                                                                                                                        , strSQL
                                                                                                                                        , lngLicenseID
                                                                                                                                        , strSecurityKey
                                                                                                                                      );
        }

        public static List<LicenseHistory> SelectByCustomerProduct( long lngCustomerID, long lngProductID, string strSecurityKey )
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(
                            @"SELECT li.*  
                              FROM license l inner join LICENSE_HISTORY li on ( li.license_id=l.id )
                              
                              WHERE l.product_id=? and l.customer_id=? 
                                AND  l.activated=? AND li.security_key=?"
                            );

            // The method takes customer before product, but the arguments are passed product first
            // to match product_id=? and then customer_id=? in the text. The constant true fills
            // l.activated, so only activated licenses are joined. Reordering these arguments would
            // match other rows without any error.
            return (List<LicenseHistory>)new LicenseHistory().SelectInternal( new List<LicenseHistory>(), strSQL.ToString()
                                                                                            , lngProductID
                                                                                            , lngCustomerID
                                                                                            , true
                                                                                            , strSecurityKey
                                                                                          );
        }

        public static void DeleteByLicense(long lngLicenseID)
        {
            // Deletes every history row of the license in one statement, without loading any
            // objects.
            DataObjectRow.ExecuteNonQuery( "delete from LICENSE_HISTORY where license_id=?", lngLicenseID );
        }

        /// <summary>
        /// Buscar todos os clientes de uma determinada data de expiração
        /// </summary>
        public static List<LicenseHistory> SelectByLicenseExpired(long lngProductID, long lngCustomerID,
                                                                     DateTime dtExpirationDate,
                                                                        NameValueCollection objLicenseParams
                                                                        , string strSecurityKey
                                                                     )
        {
            StringBuilder strSQL = new StringBuilder();
            // The fixed text holds five placeholders, bound in order to product, customer,
            // expiration date, true for activated, and the security key. l.expiration_date<=?
            // keeps licenses expiring on or before the given date.
            strSQL.Append(
                            @"SELECT li.* 
                              FROM license l inner join LICENSE_HISTORY li on (li.license_id=l.id)
                              WHERE l.product_id=? and l.customer_id=? 
                                AND l.expiration_date<=? AND l.activated=? 
                                AND li.security_key = ? 
                             " );

            // Util.Convert.CollectionToString turns the collection into text, which is split on
            // '&'; each piece can become one condition.
            string[] strLicenseParms =  Util.Convert.CollectionToString( objLicenseParams, false ).Split('&');
             
            foreach(string str in strLicenseParms)
            {
                // Empty pieces are skipped, such as the one Split yields after a trailing '&'. For
                // the text 'a=1&b=2&', two conditions are appended and the third, empty piece is
                // ignored.
                if ( str != string.Empty )
                {
                    strSQL.Append( " AND " );
                    // Each piece adds AND and a SQLFormat.Like condition on l.license_params, so a
                    // license must match every piece to be returned.
                    strSQL.Append( SQLFormat.Like( "l.license_params", str, true, true ) );
                }
            }
            
            return (List<LicenseHistory>)new LicenseHistory().SelectInternal( new List<LicenseHistory>()
                                                                                                            , strSQL.ToString()
                                                                                                            , lngProductID
                                                                                                            , lngCustomerID
                                                                                                            , dtExpirationDate
                                                                                                            , true
                                                                                                            , strSecurityKey
                                                                                                          );
        
        }

        /// <summary>
        /// Buscar todos os clientes de uma determinada data de expiração
        /// </summary>
        public static List<LicenseHistory> SelectByLicenseExpired( long lngProductID, long lngCustomerID,
                                                                     DateTime dtExpirationDate )
        {
            StringBuilder strSQL = new StringBuilder();
            // This overload queries the license table only, with no history join and no security
            // key, and reads those license columns into LicenseHistory objects. Its four arguments
            // fill the four placeholders in order.
            strSQL.Append(
                            @"SELECT l.* 
                              FROM license l
                              WHERE l.product_id=? and l.customer_id=? 
                                AND l.expiration_date<=? AND l.activated=? 
                                
                             " );            

            return (List<LicenseHistory>)new LicenseHistory().SelectInternal( new List<LicenseHistory>()
                                                                                                            , strSQL.ToString()
                                                                                                            , lngProductID
                                                                                                            , lngCustomerID
                                                                                                            , dtExpirationDate
                                                                                                            , true
                                                                                                          );

        }

        #endregion
    }
}
