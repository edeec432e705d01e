/*
 * Maps rows of rel_profile_company, each linking a profile id to a company id, to
 * RelProfileCompany objects through the DataObject base. There is no constructor that loads by id.
 * Rows are read by id as a list, all together as a DataSet, or per profile as a DataSet joined
 * with the company's assumed name. Static Insert, Update and Delete wrappers forward to the
 * instance methods for data binding.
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
    [DataObject]
    public class RelProfileCompany : DataObject
    {
        /// <summary>
        ///  Construtor
        /// </summary>
        public RelProfileCompany()
            : base( "rel_profile_company", null )
        {
        }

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

        public long CompanyID
        {
            get
            {
                // Convert.ToInt64 throws InvalidCastException if company_id is DBNull; ProfileID
                // below behaves the same way.
                return Convert.ToInt64( this[ "company_id" ] );
            }
            set
            {
                this[ "company_id" ] = value;
            }
        }

        public long ProfileID
        {
            get
            {
                return Convert.ToInt64( this[ "profile_id" ] );
            }
            set
            {
                this[ "profile_id" ] = value;
            }
        }

        #endregion

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            // Returns an empty link object; no query runs.
            return new RelProfileCompany();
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
        /// Selecionar todos os relacionamentos entre rel_profile_company
        /// </summary>
        /// <returns>DataSet</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectAll()
        {
            // Returns all link rows, unordered, as a DataSet.
            DataSet dsRelProfileCompany = SoftwareErpDataObjectRow.DataSource( "select * from rel_profile_company" );

            return dsRelProfileCompany;
        }

        /// <summary>
        /// Busca um Relacionamento entre rel_profile_company pelo id
        /// </summary>
        /// <param name="lngID">Id do Relacionamento entre rel_profile_company</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<RelProfileCompany> SelectByID( long lngID )
        {
            string strSQL = "select * from rel_profile_company where id=?";

            // Loads the rows with the matching id into a new list of objects.
            return (List<RelProfileCompany>)new RelProfileCompany().SelectInternal( new List<RelProfileCompany>(), strSQL, lngID );
        }


        /// <summary>
        /// Busca um Relacionamento entre rel_profile_company por um objeto
        /// </summary>
        /// <param name="objRelCompanyPaymentType">Objeto Relacionamento entre rel_profile_company</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<RelProfileCompany> SelectByObject( object objRelCompanyPaymentType )
        {
            string strSQL = "select * from rel_profile_company where id=?";

            // The key may be any convertible object; Convert.ToInt64 turns null into 0, which
            // queries id 0.
            return (List<RelProfileCompany>)new RelProfileCompany().SelectInternal( new List<RelProfileCompany>(), strSQL, Convert.ToInt64( objRelCompanyPaymentType ) );
        }

        /// <summary>
        /// Busca os Relacionamentos entre perfil e empresa pelo codigo do perfil
        /// </summary>
        /// <param name="lngProfileID">Id do perfil</param>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectByProfileID( long lngProfileID )
        {
            // The join adds each company's assumed_name to the link columns, so the result comes
            // back as a DataSet rather than as objects. Rows are ordered by company id, and a link
            // whose company row is missing is dropped by the inner join.
            string strSQL = @"select r.*, c.assumed_name
                              from rel_profile_company r inner join company  c on ( c.id=r.company_id )
                              where profile_id=?  
                              order by c.id ";

            // lngProfileID fills the single profile_id placeholder.
            return SoftwareErpDataObjectRow.DataSource( strSQL, lngProfileID );

        }

        /// <summary>
        /// Atualizar um Relacionamento entre rel_profile_company
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Update )]
        public static void Update( RelProfileCompany objRelProfileCompany )
        {
            // A null argument throws NullReferenceException; Insert and Delete forward the same
            // way.
            objRelProfileCompany.Update();
        }

        /// <summary>
        /// Inserir um novo Relacionamento entre rel_profile_company
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Insert )]
        public static void Insert( RelProfileCompany objRelProfileCompany )
        {
            objRelProfileCompany.Insert();
        }

        /// <summary>
        /// Deletar um Relacionamento entre rel_profile_company
        /// </summary>
        /// <param name="objRelProfileCompany">objeto</param>
        [DataObjectMethod( DataObjectMethodType.Delete )]
        public static void Delete( RelProfileCompany objRelProfileCompany )
        {
            objRelProfileCompany.Delete();
        }

    }
}
