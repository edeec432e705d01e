/*
 * Maps rows of MULTIPLE_CASHIER onto a DataObject with a date, a close date and a closed flag, and
 * adds static lookups for grids and data-bound controls. The static Insert, Update and Delete
 * wrappers call the overridden instance methods. Those run the base operation and then empty the
 * page-count cache under SyncObject, so GetPagesCount does not return a count from before a change
 * made through this class. GetByDate looks for a register on a given day with a given closed flag
 * and inserts one when none matches. GetAllByDate lists every register of a day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Data.Common;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject()]
	public class MultipleCashier : DataObject
	{
		public MultipleCashier() : base("MULTIPLE_CASHIER", null) { }

		/// <summary>
		/// Binds lngId to the ? placeholder and fills this instance. It calls the base constructor
		/// directly with the same table name instead of chaining to the parameterless one.
		/// </summary>
		public MultipleCashier(long lngId)
			: base("MULTIPLE_CASHIER", null)
		{
			this.SelectInternal("SELECT * FROM MULTIPLE_CASHIER WHERE ID = ?"
				,lngId);
		}

		/// <summary>
		/// Recupera ou insere o id do Caixa.
		/// </summary>
		[DataObjectField(true)]
		public long Id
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

		public override DataObject CreateNew()
		{
			return new MultipleCashier();
		}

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
		
		/// <summary>
		/// Pesquisa os caixas pela descrição
		/// </summary>
		/// <param name="strFind">Expressão a ser encontrada</param>
		/// <returns>Retorna um DataSet com os resultados da pesquisa para exibição/manipulação posterior</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{			
			StringBuilder strSQL = new StringBuilder();

            string[] strFields = { "c.DESCRIPTION" };
			// Each cashier is joined to its open session, meaning an active_cashier row with no
			// final_date, and through employee to person for the operator's name. With left joins,
			// a cashier with no open session still appears, with employee_name and
			// active_cashier_id null. A cashier with two open sessions appears twice.
			strSQL.Append("SELECT C.*, p.name as employee_name,ac.id as active_cashier_id ");
			strSQL.Append("FROM ");
            strSQL.Append(@"MULTIPLE_CASHIER c 
                                left join active_cashier ac on ac.cashier_id=c.id  and ac.final_date is null
                                left join employee e on ac.employee_id=e.id
                                left join person p on p.id =e.person_id
            ");
			strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
			return DataObjectRow.DataSource(strSQL.ToString());

		}

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<MultipleCashier> SelectAll()
        {
            // Only ID and DESCRIPTION are selected, so the returned objects carry just those two
            // columns.
            return new MultipleCashier().SelectInternal(new List<MultipleCashier>(), "SELECT ID, DESCRIPTION FROM MULTIPLE_CASHIER") as List<MultipleCashier>;
        }

		/// <summary>
		/// Guards GetPagesCountCache, which is shared by every caller and every instance.
		/// </summary>
		private static readonly object SyncObject = new object();

		private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
		/// <summary>
		/// The result is cached, keyed by rowsPerPage, find and strProductType, until a register
		/// is inserted, updated or deleted through this class.
		/// strProductType only separates cache entries; it is not used in the query.
		/// </summary>
		public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
		{
			// For example, rowsPerPage 20, find "main" and a null type give the key "20_main_",
			// since string.Format writes null as an empty string.
			string cacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

			// The lock is released before the query runs. Two callers missing the same key can
			// therefore both count, and both store their result; the later write wins.
			lock (SyncObject)
			{
				if (GetPagesCountCache.ContainsKey(cacheKey))
				{
					return GetPagesCountCache[cacheKey];
				}
			}

			MultipleCashier ProductObj = new MultipleCashier();
			StringBuilder strSQL = new StringBuilder();

			string[] strFields = {"DESCRIPTION"};
			strSQL.Append(" SELECT ");
			strSQL.Append(" COUNT(CAS.ID)");
			strSQL.Append(" FROM ");
			strSQL.Append(" MULTIPLE_CASHIER CAS ");
			strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
			string strQuerySql = strSQL.ToString();

			// COUNT yields one value, converted to int before CalculatePagesCount turns it into a
			// page total for rowsPerPage.
			int count = Convert.ToInt32(ProductObj.InternalExecuteScalar(strQuerySql));
			int result = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);

			lock (SyncObject)
			{
				GetPagesCountCache[cacheKey] = result;
			}

			return result;
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static MultipleCashier Insert(MultipleCashier e)
		{
			// e.Insert() dispatches to the override below, so inserts made through this wrapper
			// also clear the page-count cache.
			return (MultipleCashier)e.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static MultipleCashier Update(MultipleCashier e)
		{
			return (MultipleCashier)e.Update();
		}

		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(MultipleCashier e)
		{
			e.Delete();
		}

		public override DataObject Insert()
		{
			var result = base.Insert();
			// The cache is cleared only after the base call returns. If the base insert throws,
			// the cache is left as it was.
			lock (SyncObject) GetPagesCountCache.Clear();
			return result;
		}

		public override DataObject Update()
		{
			var result = base.Update();
			lock (SyncObject) GetPagesCountCache.Clear();
			return result;
		}

		public override void Delete()
		{
			base.Delete();
			lock (SyncObject) GetPagesCountCache.Clear();
		}

		/// <summary>
		/// Returns the row as a DataObjectRow rather than filling a MultipleCashier. lngCashierId
		/// is bound to the ? placeholder.
		/// </summary>
		public static DataObjectRow Select(long lngCashierId)
		{
			StringBuilder strSQL = new StringBuilder();

			strSQL.Append("SELECT * FROM MULTIPLE_CASHIER WHERE ID=?");

			DataObjectRow objectRow = null;
			
			try
			{
				objectRow = DataObjectRow.SelectSingle(strSQL.ToString(),lngCashierId);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return objectRow;
		}
		
		/// <summary>
		/// Retorna o DataRow atual do caixa a partir do DataRow anterior
		/// </summary>
		/// <param name="objOldDataRow">DataRow anterior do caixa</param>
		/// <returns>Object</returns>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// DataSource binds the old row's ID to the ? placeholder. If that register no longer
			// exists, Rows[0] throws on the empty table.
			string strSql = string.Format("SELECT c.* FROM MULTIPLE_CASHIER c WHERE id=?");
			DataSet objDS = DataObjectRow.DataSource(strSql, objOldDataRow["ID"]);

			return objDS.Tables[0].Rows[0];
		}

        public static MultipleCashier GetByDate(DateTime dateTime, bool closed)
		{
			MultipleCashier objMultipleCashier = new MultipleCashier();
            // Both sides are cast to date, so any time of day in dateTime matches every register
            // stamped on that day. The closed flag is compared as 1 or 0.
            objMultipleCashier.SelectInternal(@"SELECT * 
                                                FROM MULTIPLE_CASHIER 
                                                WHERE cast( ? as date) = cast( multiple_cashier_date as date)
                                                AND CLOSED = ? ", dateTime, closed ? 1 : 0);
			// If no row was found, a new register is inserted with the requested closed flag. It is
			// stamped with the current time, as its callers ask for today's register.
			if (objMultipleCashier.Id <= 0)
			{
				objMultipleCashier.MultipleCashierDate = System.DateTime.Now;
				objMultipleCashier.Closed = closed ? 1 : 0;
				objMultipleCashier.Insert();
			}
			return objMultipleCashier;
		}

        public DateTime MultipleCashierDate
        {
            get
            {
                return DataConvert.ToDateTime(this["multiple_cashier_date"]);
            }
            set
            {
                this["multiple_cashier_date"] = value;
            }
        }

        public DateTime MultipleCashierCloseDate
        {
            get
            {
                return DataConvert.ToDateTime(this["multiple_cashier_close_date"]);
            }
            set
            {
                this["multiple_cashier_close_date"] = value;
            }
        }

        public static List<MultipleCashier> GetAllByDate(DateTime dateTime)
        {
            // Matches on the calendar day only, as GetByDate does, but ignores the closed flag and
            // returns the latest register first.
            string strSql = @"SELECT * 
                            FROM MULTIPLE_CASHIER 
                            WHERE cast( ? as date) = cast( multiple_cashier_date as date)
                            order by multiple_cashier_date desc ";

            return new MultipleCashier().SelectInternal(new List<MultipleCashier>(), strSql, dateTime)  as List<MultipleCashier>; 
        }

        /// <summary>
        /// Stored as an integer, 1 for closed and 0 for open, the same encoding GetByDate writes. 0
        /// is the default passed to DataConvert.
        /// </summary>
        public int Closed
        {
            get
            {
                return DataConvert.ToInt16(this["closed"],0);
            }
            set
            {
                this["closed"] = value;
            }
        }
    }
}
