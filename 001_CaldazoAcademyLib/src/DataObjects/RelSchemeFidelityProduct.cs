/*
 * Maps one REL_SF_PRODUCT row, which ties a product to a fidelity scheme with a parcel count and
 * lock days, onto typed properties. It also gathers the static queries that list, load and change
 * these rows. Most queries bind values to ? placeholders through DataObjectRow or the base select
 * helpers, while SelectAllBySchemeFidelityId formats its id into the text. The grid query and
 * SelectRow(long) join PRODUCT to add its DESCRIPTION as PRODUCT_NAME. SelectRow(DataRow) reloads
 * a bound row by its ID through SelectRow(long).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
    public class RelSchemeFidelityProduct : DataObject
	{
		private static readonly object SyncObject = new object();
		private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

		#region Constructors

		//-------------------------------------------
		public RelSchemeFidelityProduct() : base("REL_SF_PRODUCT", null) { }
		//-------------------------------------------
        public RelSchemeFidelityProduct(long lngId)
            : base("REL_SF_PRODUCT", null)
		{
            // Binds lngId to the ? placeholder; this calls the base constructor directly instead
            // of chaining to the default one, so both must pass the same table name.
            base.SelectInternal("SELECT * FROM REL_SF_PRODUCT WHERE ID = ?", lngId);
		}
		#endregion

		#region Public Properties

		//-------------------------------------------
		[DataObjectField(true)]
		public long Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		//-------------------------------------------
		[DataObjectField(true)]
		public long ProductId
		{
			// Foreign key to PRODUCT.ID; SelectToGridView and SelectRow(long) join on it to read
			// the product's DESCRIPTION as PRODUCT_NAME.
			get { return Convert.ToInt64(this["PRODUCT_ID"]); }
			set { this["PRODUCT_ID"] = value; }
		}
		//-------------------------------------------
		[DataObjectField(true)]
		public long SchemeFidelityId
		{
			// SelectToGridView and SelectAllBySchemeFidelityId filter rows on this column.
			get { return Convert.ToInt64(this["SCHEME_FIDELITY_ID"]); }
			set { this["SCHEME_FIDELITY_ID"] = value; }
		}

		//-------------------------------------------
        public Int16 Parcels
		{
			// The setter stores an Int16, so a parcel count is limited to -32768..32767; the
			// column name is lower case here, while the other columns are upper case.
			get { return DataConvert.ToInt16(this["parcels"]); }
			set { this["parcels"] = value; }
		}

        //-------------------------------------------
        public Int16 LockDaysAvailable
		{
            get { return DataConvert.ToInt16(this["LOCK_DAYS_AVAILABLE"]); }
            set { this["LOCK_DAYS_AVAILABLE"] = value; }
		}

		#endregion

		#region Internal Methods

		//-------------------------------------------
		public override DataObject CreateNew()
		{
            return new RelSchemeFidelityProduct();
		}

		//-------------------------------------------
		protected override string[] ReadOnlyFields
		{
			get
			{
				return new string[] { "ID" };
			}
		}
		//-------------------------------------------
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[] { "ID" };
			}
		}
		//-------------------------------------------

		#endregion

		#region Public Static Methods

		#region Select's

		//-------------------------------------------
		[DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long lngSchemeFidelityId)
		{
			StringBuilder strSQL = new StringBuilder();

			// Only the product description is searched; SuperLike builds the match from strFind
			// over these fields with AND logic.
			string[] strArrFields =
					{
						"P.DESCRIPTION"
					};

            strSQL.Append("SELECT RSP.*, P.DESCRIPTION AS PRODUCT_NAME ");
            strSQL.Append("FROM ");
            strSQL.Append("REL_SF_PRODUCT RSP ");
            strSQL.Append("INNER JOIN PRODUCT P ON (RSP.PRODUCT_ID = P.ID) ");
            // The single ? is bound to lngSchemeFidelityId when DataSource runs, so a placeholder
            // added before it would shift that binding; the inner join drops rows whose PRODUCT_ID
            // has no PRODUCT row.
            strSQL.Append("WHERE RSP.SCHEME_FIDELITY_ID =? AND ").Append(SQLFormat.SuperLike(strArrFields, strFind, SQLFormat.EnumSQLLogic.AND)).Append(" ORDER BY P.DESCRIPTION ASC");


            return DataObjectRow.DataSource(strSQL.ToString(), lngSchemeFidelityId);
		}
		//-------------------------------------------
		/// <summary>
        /// Retorna todos os registros ordenados pelo id
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelSchemeFidelityProduct> SelectAll()
		{
            // Ordered by ID ascending, unlike SelectAllBySchemeFidelityId, which gives no ORDER BY
            // and leaves row order to the database.
            return DataObject.SelectInternalList<RelSchemeFidelityProduct>(null, "SELECT * FROM REL_SF_PRODUCT order by ID");
		}
        //-----------------------------------------
        /// <summary>
        /// Retorna os produtos do plano de fidelidade informado
        /// </summary>
        /// <returns>Retorna uma lista com os produtos do plano</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelSchemeFidelityProduct> SelectAllBySchemeFidelityId(long lngSchemeFidelityId)
        {
            // The id is formatted into the text, so 7 gives WHERE SCHEME_FIDELITY_ID=7.
            return new RelSchemeFidelityProduct().SelectInternal(new List<RelSchemeFidelityProduct>(), "SELECT * FROM REL_SF_PRODUCT WHERE SCHEME_FIDELITY_ID=" + lngSchemeFidelityId.ToString()) as List<RelSchemeFidelityProduct>;
        }
       

        #endregion
		#region Insert
		//-------------------------------------------
		/// <summary>
		/// Method to insert new record
		/// </summary>
		/// <param name="e">An instance containing the infomation.</param>
		/// <returns>Returns the inserted instance.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelSchemeFidelityProduct Insert(RelSchemeFidelityProduct e)
		{
            return e.Insert() as RelSchemeFidelityProduct;
		}
        //-------------------------------------------
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelSchemeFidelityProduct Update(RelSchemeFidelityProduct e)
        {
            return e.Update() as RelSchemeFidelityProduct;
        }
        //-------------------------------------------
        /// <summary>
        /// Method to delete a existing record
        /// </summary>
        /// <param name="e"></param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelSchemeFidelityProduct e)
        {
            e.Delete();
        }
		#endregion

		//-------------------------------------------
        public static DataObjectRow Select(long lngRelSchemeFidelityProductId)
		{
			StringBuilder strSQL = new StringBuilder();

            // Reads the bare row without the PRODUCT join, so PRODUCT_NAME is absent here, unlike
            // SelectRow(long).
            strSQL.Append("SELECT * FROM REL_SF_PRODUCT WHERE ID=?");

			DataObjectRow objDataRow = null;
			try
			{
                objDataRow = DataObjectRow.SelectSingle(strSQL.ToString(), lngRelSchemeFidelityProductId);
			}
			catch (Exception e)
			{
				throw e;

			}

			return objDataRow;
		}
		//-------------------------------------------
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Takes ID from a row that came from a grid or an earlier query and reloads it, so the
            // caller gets current database values plus PRODUCT_NAME.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["ID"]));
        }

        //-------------------------------------------
        public static DataRow SelectRow(long id)
        {
            string strSQL = String.Format("SELECT RSP.*, P.DESCRIPTION AS PRODUCT_NAME FROM REL_SF_PRODUCT RSP INNER JOIN PRODUCT P ON (RSP.PRODUCT_ID = P.ID)  WHERE RSP.ID=?");
            DataSet objDataSet = DataObjectRow.DataSource(strSQL, id);
            // Rows[0] throws IndexOutOfRangeException when the ID matches no row or its product
            // row is missing, since the inner join then returns nothing.
            return objDataSet.Tables[0].Rows[0];
        }


		#endregion
	}
}
