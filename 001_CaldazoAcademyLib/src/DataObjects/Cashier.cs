/*
 * Maps the CASHIER table onto a sealed DataObject and adds queries specific to cashiers. A grid
 * query joins each cashier to its open ACTIVE_CASHIER record and the employee's person name,
 * IsOpen checks the open status, and GetPagesCount returns a cached page count. The cache is a
 * static dictionary guarded by SyncObject. GetPagesCount fills it, and the overridden Insert,
 * Update and Delete clear it once their base call returns. Rows changed by other means are not
 * reflected until one of those overrides runs.
 */
using System.Collections.Generic;
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Cashiers
    /// </summary>
    [DataObject]
    public sealed class Cashier : DataObject
    {
        public Cashier()
            : base("CASHIER", null)
        {
        }

        public Cashier(long lngId, IDbTransaction transaction = null) 
            : base("CASHIER", null)
        {
            // Transaction is set before SelectInternal runs, so it is already on the instance when
            // the row is loaded through the ? parameter.
            Transaction = transaction;
            SelectInternal("SELECT * FROM CASHIER WHERE ID = ?", lngId);
        }

        // Properties
        [DataObjectField(true)]
        public long Id
        {
            get { return System.Convert.ToInt64(base["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Description
        {
            get { return ((base["DESCRIPTION"] == System.DBNull.Value) ? string.Empty : base["DESCRIPTION"].ToString()); }
            set { base["DESCRIPTION"] = value; }
        }

        [DataObjectField(false)]
        public decimal Amount
        {
            // DBNull reads as 0, and any other value goes through Convert.ToDecimal.
            get { return ((base["AMOUNT"] == System.DBNull.Value) ? 0 : Convert.ToDecimal(base["AMOUNT"])); }
            set { base["AMOUNT"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new Cashier();
        }
        // Internal Variables & Properties
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Page counts are cached per rows-per-page, filter and product type, and the cache is
        /// cleared when a cashier is inserted, updated or deleted through this class.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        /// <summary>
        /// Both ReadOnlyFields and PrimaryKeyFields name only ID, and a new array is built on each
        /// access.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectToGridView(int offset, int length, string strFind)
        {
            StringBuilder objSQL = new StringBuilder();

            string[] strFields = new string[] { "c.DESCRIPTION" };

            objSQL.Append("SELECT ");
            objSQL.Append(SQLFormat.Limit(length));
            objSQL.Append(SQLFormat.OffSet(offset));
            // Besides the cashier columns, employee_name and active_cashier_id are returned.
            // Because of the left joins, both are null for a cashier with no open record.
            objSQL.Append(" C.*, p.name as employee_name,ac.id as active_cashier_id ");
            objSQL.Append(" FROM ");
            // The join condition keeps only active_cashier rows with a null final_date. A cashier
            // with several such rows appears once per row.
            objSQL.@Append(@"CASHIER c 
                                left join active_cashier ac on ac.cashier_id=c.id " + 
                                    /*ativo*/" and ac.final_date is null"+ @"
                                left join employee e on ac.employee_id=e.id
                                left join person p on p.id =e.person_id
            ");
            // The search applies SuperLike to c.DESCRIPTION with OR logic, after the Limit and
            // OffSet fragments placed right after SELECT.
            objSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(objSQL.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Cashier> SelectAll()
        {
            // Only the ID and DESCRIPTION columns are fetched for the returned objects.
            return new Cashier().SelectInternal(new List<Cashier>(), "SELECT ID, DESCRIPTION FROM CASHIER") as List<Cashier>;
        }

        /// <summary>
        /// Pesquisa a quantidade de páginas no resultado da pesquisa dos caixas
        /// Caso o banco esteja sendo usado por mais de um programa, a pesquisa será errada
        /// por isto, esta verificação foi isolada em um método estatico
        /// </summary>
        /// <param name="rowsPerPage">Número de registros por página</param>
        /// <param name="find">Filtro de pesquisa</param>
        /// <param name="strProductType">Tipo de produto</param>
        /// <returns></returns>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // The key joins the three arguments, so 20, "abc" and "X" give "20_abc_X". A null find
            // or product type becomes an empty segment.
            string strCacheKey = String.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

            // The lock is released before the query runs, so two callers missing the same key can
            // both count, and the later store overwrites the earlier one.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(strCacheKey))
                    return GetPagesCountCache[strCacheKey];
            }

            Cashier objCashierProduct = new Cashier();
            StringBuilder objSQL = new StringBuilder();

            // strProductType only takes part in the cache key; the count query filters on
            // DESCRIPTION alone.
            string[] strFields = new string[] { "DESCRIPTION" };                   

            objSQL.Append(" SELECT ");
            objSQL.Append(" COUNT(CAS.ID)");

            objSQL.Append(" FROM ");
            objSQL.Append(" CASHIER CAS ");
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.OR));

            string strSQL = objSQL.ToString();
            int intTotalRows = Convert.ToInt32(objCashierProduct.InternalExecuteScalar(strSQL));
            // CalculatePagesCount turns the row total and the page size into the page count, which
            // is then cast to int.
            int intPagesCount = (int)DataObjectUtils.CalculatePagesCount(intTotalRows, rowsPerPage);

            lock (SyncObject)
            {
                GetPagesCountCache[strCacheKey] = intPagesCount;
            }

            return intPagesCount;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Cashier Insert(Cashier e)
        {
            // e.Insert() dispatches to the override below, so this forwarder also clears the
            // page-count cache, and so do the Update and Delete forwarders.
            return (Cashier)e.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Cashier Update(Cashier e)
        {
            return (Cashier)e.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Cashier e)
        {
            e.Delete();
        }

        public override DataObject Insert()
        {
            // The cache is cleared only after base.Insert returns. If the base call throws, the
            // cached counts stay.
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update()
        {
            // Same order as Insert: the base update runs first, then the cache is cleared under
            // the lock.
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete()
        {
            // Clears the cache after a successful base delete.
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        public static DataObjectRow Select(long lngCashierId)
        {
            StringBuilder objSQL = new StringBuilder();

            objSQL.Append("SELECT * FROM CASHIER WHERE ID=?");

            DataObjectRow objResultRow = null;

            try
            {
                // The id is bound to the ? placeholder, and exceptions propagate to the caller
                // through the catch block.
                objResultRow = DataObjectRow.SelectSingle(objSQL.ToString(), lngCashierId);
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return objResultRow;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // string.Format has no placeholders here, so it returns the text unchanged. If no row
            // matches the ID from the old row, Rows[0] throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT c.* FROM CASHIER c WHERE id=?");
            DataSet objDS = DataObjectRow.DataSource(strSQL, objOldDataRow["ID"]);
            return objDS.Tables[0].Rows[0];
        }
        /// <summary>
        /// Verifica se um caixa esta aberto
        /// </summary>
        /// <param name="cachierId"></param>
        /// <returns>True caso esteja aberto</returns>
        public static bool IsOpen(long cachierId)
        {
            // The inner join keeps only an ACTIVE_CASHIER record with a null FINAL_DATE, so an id
            // comes back only for an open cashier.
            string strSQL = " SELECT c.id FROM CASHIER c INNER JOIN ACTIVE_CASHIER ac ON (c.ID=ac.CASHIER_ID AND ac.FINAL_DATE IS NULL) WHERE  c.id=?";
            // DataConvert.ToInt64 is given 0 as its fallback, so an empty result reads as closed,
            // and any positive id means open.
            long lngCashierId = DataConvert.ToInt64(DataObjectRow.ExecuteScalar(strSQL, cachierId), 0L);
            return lngCashierId > 0;
        }

        /// <summary>
        /// Pesquisa a descrição dos caixas pelo nome
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        internal static List<Cashier> SelectByDescription(string strName)
        {
            // SQLFormat.Like receives the description column, the name and two false flags. The
            // query then runs through SelectInternalList with no transaction.
            string strSQL = @"SELECT * 
                          FROM cashier a 
                          WHERE " + SQLFormat.Like("a.description", strName, false, false);
            return DataObject.SelectInternalList<Cashier>(null, strSQL);
        }
    }
}
