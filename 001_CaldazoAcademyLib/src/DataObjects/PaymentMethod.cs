/*
 * Maps rows of the PAYMENT_METHOD table to objects through the DataObject base and adds lookups by
 * id, by name and by payment type. A static dictionary caches page counts computed by
 * GetPagesCount; the instance Insert, Update and Delete overrides clear it under a shared lock
 * after the base call, and the static wrappers reach those overrides because they call the
 * instance methods. SelectWhere serves the income and expense reports, which need the methods of
 * one payment type. The constructor that takes a transaction assigns it before loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PaymentMethod : DataObject
    {
        public PaymentMethod()
            : base("PAYMENT_METHOD")
        {
        }

        public PaymentMethod(long lngId, IDbTransaction transaction = null)
            : base("PAYMENT_METHOD")
        {
            Transaction = transaction;
            // Transaction is assigned first so that SelectInternal loads the row with it.
            SelectInternal("SELECT * FROM PAYMENT_METHOD WHERE ID = ?", lngId);
        }

        #region Propriedades
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Name
        {
            // A DBNull name reads as an empty string.
            get { return this["NAME"] == DBNull.Value ? "" : this["NAME"].ToString(); }
            set { this["NAME"] = value; }
        }

        [DataObjectField(false)]
        public Int32 PaymentType
        {
            // A DBNull type reads as 0.
            get { return (this["PAYMENT_TYPE"] == DBNull.Value) ? 0 : Convert.ToInt32(this["PAYMENT_TYPE"]); }
            set { this["PAYMENT_TYPE"] = value; }
        }

        #endregion Propriedades

        public bool UseObs
        {
            // false is passed as DataConvert's fallback for use_obs, as for repeating below.
            get { return DataConvert.ToBoolean(this["use_obs"], false); }
            set { this["use_obs"] = value; }
        }

        public bool Repeating
        {
            get { return DataConvert.ToBoolean(this["repeating"], false); }
            set { this["repeating"] = value; }
        }

        public string MaskObs
        {
            get { return DataConvert.ToString(this["mask_obs"], ""); }
            set { this["mask_obs"] = value; }
        }

        public int Deadline
        {
            // Read as a 16-bit value and widened to int, with 0 passed as the fallback.
            get { return DataConvert.ToInt16(this["deadline"], 0); }
            set { this["deadline"] = value; }
        }

        public string TefString
        {
            get { return DataConvert.ToString(this["tef_string"], ""); }
            set { this["tef_string"] = value; }
        }



        #region Enums


        /// <summary>
        /// Enumerado com os tipos de Pagamento do sistema
        /// </summary>
        public enum Types : int
        {
            Money = 0,
            DebitCard = 1,
            CreditCard = 2,
            Check = 3
        }

        internal static List<PaymentMethod> SelectWhere(int paymentType)
        {
            // Returns every row whose payment_type equals paymentType; the reports pass
            // Constants.PaymentType.MoneyAccount to build their exclusion clauses.
            return SelectInternalList<PaymentMethod>(null, "SELECT * from payment_method where payment_type=? ", paymentType);
        }

        #endregion

        #region Propriedades

        public override DataObject CreateNew()
        {
            return new PaymentMethod();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new[] {"ID"}; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new[] {"ID"}; }
        }

        #endregion

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PaymentMethod> SelectAll()
        {
            return
                new PaymentMethod().SelectInternal(new List<PaymentMethod>(), "select * from PAYMENT_METHOD") as List<PaymentMethod>;
        }
       
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PaymentMethod Insert(PaymentMethod e)
        {
            return (PaymentMethod) e.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static PaymentMethod Update(PaymentMethod e)
        {
            return (PaymentMethod) e.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PaymentMethod e)
        {
            e.Delete();
        }

        public override DataObject Insert()
        {
            var result = base.Insert();
            // The cache is cleared only after base.Insert returns, so a failing insert leaves
            // cached counts in place.
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update()
        {
            var result = base.Update();
            // Same rule as Insert: counts are dropped only after a successful base.Update.
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete()
        {
            base.Delete();
            // The row is removed first, then cached page counts are dropped.
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Seleciona os registros que atendem ao filtro.
        /// </summary>
        /// <returns>DataSet com registros obtidos.</returns>
        public static DataSet SelectToGridView(string strFind, long accountId = 0)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] arrBase = new string[] { "NAME" };

            strSQL.Append("SELECT * FROM PAYMENT_METHOD pm ");
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(arrBase, strFind, SQLFormat.EnumSQLLogic.OR));
            // A positive accountId adds an ACCOUNT_ID filter with its value as the only parameter;
            // otherwise the NAME search alone decides.
            if (accountId > 0)
            {
                strSQL.Append(" AND pm.ACCOUNT_ID = ? ");
                return DataObjectRow.DataSource(strSQL.ToString(), accountId);
            }
            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// Guards GetPagesCountCache, since Dictionary is not safe for concurrent reads and writes.
        /// </summary>
        private static readonly object SyncObject = new object();
        /// <summary>
        /// Page counts are cached and cleared whenever a record is inserted, updated or deleted
        /// through this class.
        /// </summary>
        private static readonly Dictionary<String, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Obtém a quantidade de páginas que existirão para visualização dos registros.
        /// </summary>
        /// <returns>A quantidade de páginas.</returns>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // The key joins all three arguments, e.g. 20, "card" and "X" give 20_card_X; a null
            // find or strProductType formats as empty text.
            var key = String.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            // The lock covers only the lookup and the store, not the count query, so two callers
            // with the same uncached key may both query; the indexer assignment lets the later one
            // overwrite without error.
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                    return GetPagesCountCache[key];
            }

            var objPayment = new PaymentMethod();

            var strSQL = new StringBuilder();
            string[] arrBase = new[] { "NAME" };

            strSQL.Append(" SELECT ");
            strSQL.Append(" COUNT(PAY.ID)");
            strSQL.Append(" FROM ");
            strSQL.Append(" PAYMENT_METHOD PAY ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrBase, find, SQLFormat.EnumSQLLogic.OR));

            var strIdSQL = strSQL.ToString();
            // The count uses the same NAME filter as SelectToGridView but has no account filter.
            var intRealNumberOfRecords = Convert.ToInt32(objPayment.InternalExecuteScalar(strIdSQL));
            // CalculatePagesCount turns the record count and page size into a page count, cast to
            // int for the cache.
            var result = (int)DataObjectUtils.CalculatePagesCount(intRealNumberOfRecords, rowsPerPage);
            lock (SyncObject)
                GetPagesCountCache[key] = result;
            return result;
        }


        /// <summary>
        /// Consulta estática do metodo de pagamento
        /// </summary>
        /// <param name="lngId">(long) Identificador do Tipo de pagamento</param>
        /// <returns>Um objeto DataObjectRow com as informação referente a um pagamento expecifico</returns>
        public static DataObjectRow Select(long lngId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT * FROM PAYMENT_METHOD pm WHERE pm.ID=?");

            try
            {
                // Returns the row as a DataObjectRow; exceptions from SelectSingle pass on to the
                // caller.
                return DataObjectRow.SelectSingle(strSQL.ToString(), lngId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static PaymentMethod Select(string name)
        {
            var sql = new StringBuilder();

            sql.Append("SELECT * FROM PAYMENT_METHOD pm WHERE ").Append(SQLFormat.Like("pm.name", name));

            var pay = new PaymentMethod();
            try
            {
                pay.SelectInternal(sql.ToString(), name);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The object is returned whether or not a row matched.
            return pay;
        }

        /// <summary>
        /// Seleciona as informações de um registro.
        /// </summary>
        /// <param name="objOldDataRow">Um data row cujo id será consultado.</param>
        /// <returns>Informações obtidas no banco de dados.</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSQL = String.Format("SELECT * FROM PAYMENT_METHOD WHERE id=?");

            DataSet ds = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);
            // Rows[0] throws IndexOutOfRangeException when no PAYMENT_METHOD row has the old row's
            // id.
            return ds.Tables[0].Rows[0];
        }
    }
}
