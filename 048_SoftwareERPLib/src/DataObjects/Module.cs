/*
 * Maps rows of the module table to Module objects through the DataObject base; each row is a
 * priced module of a product with a name and a software name. Single modules load by id, a
 * product's modules load as a list, and all rows come back as a DataSet. Static Insert, Update and
 * Delete wrappers forward to the instance methods for data binding. Comparing by ID lets lists of
 * modules be sorted in id order.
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
    /// Also implements IComparable&lt;Module&gt;, comparing by ID only.
    /// </summary>
    [DataObject]
    public class Module : DataObject, IComparable<Module>
    {
        /// <summary>
        ///  Construtor
        /// </summary>
        public Module()
            : base( "MODULE", null )
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public Module(long lngModuleID)
            : this()
        {
            SelectInternal( "SELECT * FROM module WHERE id=?", lngModuleID );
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

        public long ProductID
        {
            get
            {
                // Convert.ToInt64 throws InvalidCastException on DBNull, so this property cannot
                // read a module without a product id.
                return Convert.ToInt64( this[ "PRODUCT_ID" ] );
            }
            set
            {
                this[ "PRODUCT_ID" ] = value;
            }
        }

        public string Name
        {
            get
            {
                return Convert.ToString( this[ "name" ] );
            }
            set
            {
                this[ "name" ] = value;
            }
        }

        public string SoftwareName
        {
            get
            {
                // DBNull reads as an empty string.
                return Convert.ToString( this[ "software_name" ] );
            }
            set
            {
                this[ "software_name" ] = value;
            }
        }

        public decimal Price
        {
            get
            {
                // Convert.ToDecimal also throws on DBNull, so a NULL price cannot be read through
                // this property.
                return Convert.ToDecimal( this[ "price" ] );
            }
            set
            {
                this[ "price" ] = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty Module; no query runs.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Module();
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
        /// Selecionar todos os módulos
        /// </summary>
        /// <returns>DataSet</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static DataSet SelectAll()
        {
            // Returns every module row as an unordered DataSet instead of Module objects.
            DataSet dsModule = SoftwareErpDataObjectRow.DataSource( "select * from module" );

            return dsModule;
        }

        /// <summary>
        /// Busca uma Módulo pelo id
        /// </summary>
        /// <param name="lngID">Id do Módulo</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<Module> SelectByID( long lngID )
        {
            string strSQL = "select * from module where id=?";

            return (List<Module>)new Module().SelectInternal( new List<Module>(), strSQL, lngID );
        }

        /// <summary>
        /// Busca um Módulo por um objeto
        /// </summary>
        /// <param name="objModule">Objeto Módulo</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<Module> SelectByObject( object objModule )
        {
            string strSQL = "select * from Module where id=?";

            // Convert.ToInt64 accepts the key as any convertible object; null converts to 0 and
            // queries id 0.
            return (List<Module>)new Module().SelectInternal( new List<Module>(), strSQL, Convert.ToInt64( objModule ) );
        }

        /// <summary>
        /// Atualizar um módulo
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Update )]
        public static void Update( Module objModule )
        {
            objModule.Update();
        }

        /// <summary>
        /// Inserir um novo Módulo
        /// </summary>
        [DataObjectMethod( DataObjectMethodType.Insert )]
        public static void Insert( Module objModule )
        {
            objModule.Insert();
        }

        /// <summary>
        /// Deletar um Módulo
        /// </summary>
        /// <param name="objModule">objeto</param>
        [DataObjectMethod( DataObjectMethodType.Delete )]
        public static void Delete( Module objModule )
        {
            objModule.Delete();
        }

        /// <summary>
        /// Busca os Módulos de um produto
        /// </summary>
        /// <param name="lngProductId">Id do produto</param>
        /// <returns>List</returns>
        [DataObjectMethod( DataObjectMethodType.Select )]
        public static List<Module> SelectByProductId( long lngProductId )
        {
            string strSQL = "select * from Module where product_id=?";

            // Every module whose product_id matches is loaded into a new list of Module objects.
            return (List<Module>)new Module().SelectInternal( new List<Module>(), strSQL, lngProductId );
        }

        public int CompareTo( Module other )
        {
            // Orders by ID ascending, so List<Module>.Sort puts lower ids first. A null other
            // throws NullReferenceException because other.ID is read.
            return this.ID.CompareTo(other.ID);
        }
    }
}
