/*
 * Keeps one row per machine change of a license in license_change_machine. Each row holds the
 * license id, the change date, and the security key, PC name and license parameters in use before
 * the change. Objects are filled through the DataObject base, by id in the constructor or as a
 * list per license. Static Insert, Update and Delete wrappers forward to the instance methods for
 * data binding. SelectLicenses instead builds a grouped report query over license, product,
 * customer and the change rows, returning a DataSet that counts each license's changes from the
 * last 30 days.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using SoftwareErpDataObjectRow = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject]
    public class LicenseChangeMachine : DataObject
    {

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
                // Convert.ToInt64 throws InvalidCastException if LICENSE_ID is DBNull; there is no
                // fallback here like the one ChangeDate has.
                return Convert.ToInt64( this[ "LICENSE_ID" ] );
            }
            set
            {
                this[ "LICENSE_ID" ] = value;
            }

        }

        public DateTime ChangeDate
        {
            get
            {
                // Both DBNull and null read as DateTime.MaxValue, so a missing date compares later
                // than every real date.
                if ( this[ "CHANGE_DATE" ] == DBNull.Value || this[ "CHANGE_DATE" ] == null )
                    return DateTime.MaxValue;
                else
                    return Convert.ToDateTime( this[ "CHANGE_DATE" ] );
            }
            set
            {
                this[ "CHANGE_DATE" ] = value;
            }
        }

        public string PreviousSecurityKey
        {
            get
            {
                // Convert.ToString turns DBNull or null into an empty string, so none of the three
                // previous-value properties ever returns null.
                return Convert.ToString( this[ "PREVIOUS_SECURITY_KEY" ] );
            }
            set
            {
                this[ "PREVIOUS_SECURITY_KEY" ] = value;
            }
        }

        public string PreviousPcName
        {
            get
            {
                return Convert.ToString( this[ "PREVIOUS_PC_NAME" ] );
            }
            set
            {
                this[ "PREVIOUS_PC_NAME" ] = value;
            }
        }

        public string PreviousLicenseParams
        {
            get
            {


                return Convert.ToString( this[ "PREVIOUS_LICENSE_PARAMS" ] );
            }
            set
            {
                this[ "PREVIOUS_LICENSE_PARAMS" ] = value;
            }
        }

        #endregion
        
        #region Construtores
        /// <summary>
        ///  Construtor
        /// </summary>
        public LicenseChangeMachine()
            : base( "license_change_machine", null )
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public LicenseChangeMachine(long lngID)
            : this()
        {
            SelectInternal( "select * from license_change_machine where id=?", lngID );
        }
        #endregion

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new LicenseChangeMachine();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }


        #region Selects
        /// <summary>
        /// Atualizar uma mudança de máquina
        /// </summary>
        /// <param name="objChangeLicenseMachine">Objeto mudança de máquina</param>
        [DataObjectMethod( DataObjectMethodType.Update )]
        public static void Update( LicenseChangeMachine objChangeLicenseMachine )
        {
            objChangeLicenseMachine.Update();
        }

        /// <summary>
        /// Inserir uma nova mudança de máquina
        /// </summary>
        /// <param name="objChangeLicenseMachine">Objeto mudança de máquina</param>
        [DataObjectMethod( DataObjectMethodType.Insert )]
        public static void Insert( LicenseChangeMachine objChangeLicenseMachine )
        {
            objChangeLicenseMachine.Insert();
        }

        /// <summary>
        /// Deletar uma mudança de máquina
        /// </summary>
        /// <param name="objChangeLicenseMachine">Objeto mudança de máquina</param>
        [DataObjectMethod( DataObjectMethodType.Delete )]
        public static void Delete( LicenseChangeMachine objChangeLicenseMachine )
        {
            objChangeLicenseMachine.Delete();
        }

        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<LicenseChangeMachine> SelectByLicense( long lngLicenseID )
        {
            string strSQL = @"select * from license_change_machine where license_id=?";
            // Every change row whose license_id matches is loaded into a new list of
            // LicenseChangeMachine objects.
            return (List<LicenseChangeMachine>)new LicenseChangeMachine().SelectInternal( new List<LicenseChangeMachine>()
                                                                                                                                                        , strSQL
                                                                                                                                                        , lngLicenseID
                                                                                                                                                      );
        }


        /// <summary>
        /// Seleciona as licenças que tiveram mudança de máquina nos últimos 30 dias
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectLicenses( long lngCompanyID, long lngProductID, string strFindExpression )
        {
            // These are the customer columns that the search text is matched against through
            // SQLFormat.SuperLike.
            string[] fields = new string[]{   
                                                                                                "c.id"
                                                                                                , "c.name"
                                                                                                , "c.document"
                                                                                                , "c.email"
                                                                                                , "c.state"
                                                                                                , "c.city"
                                                                                                , "c.telephone"
                                                                                            };

            List<object> parms = new List<object>();
            // count(lcm.id) gives, per license, the number of change rows left after the WHERE
            // filters. Because the date filter is in the WHERE clause, only changes from the last
            // 30 days are counted.
            string strSQL = @"SELECT     l.id, count(lcm.id) as total, ";
            strSQL += @"    c.name as customer_name,";
            strSQL += @"    c.id as customer_id,";
            // The || operator concatenates the city, a ' / ' separator and the state into one
            // customer_city column.
            strSQL += @"    c.city || ' / ' || c.state as customer_city,";
            strSQL += @"    p.name as product_name";
            strSQL += @" FROM license l ";

            strSQL += @" INNER JOIN product p ON ( p.id=l.product_id )";
            strSQL += @" INNER JOIN customer c ON( l.customer_id = c.id )";
            strSQL += @" INNER JOIN license_change_machine lcm ON( lcm.license_id = l.id ) ";

            // SQLFormat.SuperLike receives the customer columns, the search text and the OR and
            // AND logic values, and its result opens the WHERE clause. Every later condition is
            // added with AND.
            strSQL += " WHERE " + SQLFormat.SuperLike( fields, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND );
            strSQL += @" AND  lcm.change_date >= ? ";
            // Parameters are added in the same order as their ? placeholders: the cutoff date,
            // then product, then company. For example, product 5 with company -1 gives the list
            // [now minus 30 days, 5], matching the two placeholders in the text.
            parms.Add( DateTime.Now.AddDays( -30 ) );

            // A value of -1 means no product filter; the company check below follows the same
            // rule.
            if ( lngProductID != -1 )
            {
                strSQL += " AND l.product_id = ? ";
                parms.Add( lngProductID );
            }

            if ( lngCompanyID != -1 )
            {
                strSQL += " AND p.company_id = ? ";
                parms.Add( lngCompanyID );
            }

            // Every selected column that is not aggregated appears in GROUP BY, as SQL requires
            // alongside the count. The report is ordered by customer name.
            strSQL += @" GROUP BY  l.id,c.name,c.id,p.name,c.city,c.state
                               ORDER BY c.name";

            return SoftwareErpDataObjectRow.DataSource( strSQL, parms.ToArray() );
        }


        #endregion
    }
}
