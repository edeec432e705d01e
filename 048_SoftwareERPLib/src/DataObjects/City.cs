/*
 * Maps rows of the city table to City objects through the DataObject base, reading and writing
 * columns by name through the base indexer. Objects are filled by running a query with positional
 * ? placeholders through SelectInternal. Some calls load into the object itself: the id
 * constructor and the single-city finders. Others load into a new list of City objects. Static
 * Insert, Update and Delete wrappers forward to the instance methods, so data-binding tools guided
 * by the DataObjectMethod attributes can call them. Some lookups go through the zipcode_interval
 * and state tables rather than the city row alone.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using SoftwareErpDataObjectRow = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute marks the class for design-time data-source tools, which pick up
    /// the static methods tagged with DataObjectMethod.
    /// </summary>
    [DataObject]
    public class City : DataObject
    {
        /// <summary>
        ///  Construtor
        /// </summary>
        public City()
            : base( "CITY", null )
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public City(long lngCityID)
            : this()
        {
            // The id fills the single ? placeholder, and the query runs on the object the
            // parameterless constructor has just built.
            SelectInternal( "SELECT * FROM city WHERE id=?", lngCityID );
        }

        #region Propriedades

        public long ID
        {
            get
            {
                // Convert.ToInt64 throws InvalidCastException when the column holds DBNull.
                // StateID and IbgeCode map DBNull to 0 instead.
                return Convert.ToInt64( this[ "ID" ] );
            }
            set
            {
                this[ "ID" ] = value;
            }
        }

        public string Name
        {
            get
            {
                return this[ "name" ].ToString();
            }
            set
            {
                this[ "name" ] = value;
            }
        }

        public string StartZipcode
        {
            get
            {
                return this[ "start_zipcode" ].ToString();
            }
            set
            {
                this[ "start_zipcode" ] = value;
            }
        }
        public string EndZipcode
        {
            get
            {
                return this[ "end_zipcode" ].ToString();
            }
            set
            {
                this[ "end_zipcode" ] = value;
            }
        }

        public long StateID
        {
            get
            {
                // A NULL state_id reads as 0 rather than throwing, so 0 is what callers see for a
                // city with no state.
                if ( this[ "state_id" ] == DBNull.Value )
                    return 0;
                else
                    return Convert.ToInt64( this[ "state_id" ] );
            }
            set
            {
                this[ "state_id" ] = value;
            }
        }

        /// <summary>
        /// Código do IBGE do municipio
        /// </summary>
        public long IbgeCode
        {
            get
            {
                if (this["ibge_code"] == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt64( this[ "ibge_code" ] );
            }
            set
            {
                this[ "ibge_code" ] = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty City from the parameterless constructor, which runs no query.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new City();
        }



        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// ID is the only primary-key column and is also listed as read-only; each read of these
        /// properties builds a new array.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// Selecionar todos os municipios
        /// </summary>
        /// <returns>DataSet</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectAll( bool blnWithAll )
        {
            DataSet dsCity = SoftwareErpDataObjectRow.DataSource( "select * from city order by name" );
            // With blnWithAll, an extra row with id -1 and name Todas is inserted at index 0,
            // ahead of the name-ordered cities. That row exists only in the returned DataSet, not
            // in the table.
            if ( blnWithAll )
            {
                DataRow dr = dsCity.Tables[ 0 ].NewRow();
                dr[ "id" ] = -1;
                dr[ "name" ] = "Todas";
                dsCity.Tables[ 0 ].Rows.InsertAt( dr, 0 );
            }

            return dsCity;
        }

        /// <summary>
        /// Busca uma cidade pelo id
        /// </summary>
        /// <param name="lngID">Id da cidade</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<City> SelectByID( long lngID )
        {
            string strSQL = "select * from city where id=?";

            return (List<City>)new City().SelectInternal( new List<City>(), strSQL, lngID );
        }

        /// <summary>
        /// Busca uma cidade por um objeto
        /// </summary>
        /// <param name="objCity">Objeto cidade</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<City> SelectByObject( object objCity )
        {
            string strSQL = "select * from city where id=?";

            // Convert.ToInt64 accepts the key as any convertible object; for example, the string
            // "42" becomes 42. A null object converts to 0 and queries id 0.
            return (List<City>)new City().SelectInternal( new List<City>(), strSQL, Convert.ToInt64( objCity ) );
        }

        /// <summary>
        /// Selecionar os municipios que não possuem intervalo de cep
        /// </summary>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<City> SelectAll()
        {
            // Unlike the DataSet overload with the same name, this one returns as City objects
            // only the cities whose id appears in no zipcode_interval row.
            string strSQL = "select * from city where id not in (select z.city_id from zipcode_interval z)";

            return (List<City>)new City().SelectInternal( new List<City>(), strSQL );
        }

        /// <summary>
        /// Atualizar uma cidade
        /// </summary>
        /// <param name="objCity">Objeto cidade</param>
        [DataObjectMethod( DataObjectMethodType.Update )]
        public static void Update( City objCity )
        {
            // A null objCity throws NullReferenceException here; Insert and Delete forward the
            // same way.
            objCity.Update();
        }

        /// <summary>
        /// Inserir uma nova cidade
        /// </summary>
        /// <param name="objCity">Objeto cidade</param>
        [DataObjectMethod( DataObjectMethodType.Insert )]
        public static void Insert( City objCity )
        {
            objCity.Insert();
        }

        /// <summary>
        /// Deletar um município
        /// </summary>
        /// <param name="objCity">Objeto cidade</param>
        [DataObjectMethod( DataObjectMethodType.Delete )]
        public static void Delete( City objCity )
        {
            objCity.Delete();
        }

        /// <summary>
        /// Busca uma cidade pelo código do ibge
        /// </summary>
        /// <param name="lngIbgeCode">Código do IBGE</param>
        /// <param name="lngStateID">Id do estado</param>
        public static City SelectByIbgeCode( long lngIbgeCode, long lngStateID )
        {
            City objCity = new City();
            // The IBGE code and the state id bind to the two placeholders in that order. The
            // loaded City is returned as a single object, not a list.
            objCity.SelectInternal( "SELECT * FROM city WHERE ibge_code=? and state_id=?", lngIbgeCode, lngStateID );
            return objCity;
        }

        /// <summary>
        /// Busca uma cidade pelo cep
        /// </summary>
        /// <param name="strZipcode">cep</param>
        public static City SelectByZipCode( string strZipcode )
        {
            City objCity = new City();
            // The same zipcode is bound twice because each ? takes one argument in order. A city
            // matches when some interval has start_zipcode <= code and end_zipcode >= code, with
            // both ends inclusive.
            objCity.SelectInternal( @"SELECT * FROM city WHERE id in (select zi.city_id from zipcode_interval zi where zi.start_zipcode<=? and zi.end_zipcode>=?)",
                                        strZipcode, strZipcode
                                      );
            return objCity;
        }


        /// <summary>
        /// Buscar uma cidade utilizando os campos de cidade e estado
        /// </summary>
        /// <param name="strCityName">Cidade</param>
        /// <param name="strStateName">Estado</param>
        public static City SelectByCityAndState( string strCityName, string strStateName )
        {
            City objCity = new City();

            string strSQL = @"SELECT c.* FROM city c inner join state s on c.state_id=s.id WHERE  ";
            // The condition that SQLFormat.Like builds for the city name follows the WHERE, and
            // the one for the state's short_name is joined with AND. The text has no placeholders,
            // so SelectInternal gets only the SQL string.
            strSQL += SQLFormat.Like( "c.name", strCityName, false, false );
            strSQL += " AND " + SQLFormat.Like( "s.short_name", strStateName, false, false );

            objCity.SelectInternal( strSQL );
            return objCity;
        }
    }
}
