/*
 * Maps rows of the SCHEME_ITEM table onto a DataObject whose typed properties read and write
 * columns through the base indexer, with the numeric getters falling back to 0 for null values.
 * Instances are filled by SelectInternal, either from the id constructor or from static queries
 * that build SQL text and return single objects, lists or DataSets for grid binding. The static
 * Insert, Update and Delete methods forward to the base instance methods, and their attributes let
 * designer data sources find them. Further queries join SCHEME, REL_PUPIL_SCHEME and PRODUCT to
 * pick items by pupil, personal trainer, product, activity or enrolment count, and one statement
 * rewrites COST from product prices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class SchemeItem : DataObject
    {
        #region Construtores

        /// <summary>
        /// Binds the instance to SCHEME_ITEM with no row loaded; CreateNew and the static helpers
        /// use it to get an empty carrier before running a query.
        /// </summary>
        public SchemeItem()
            : base("SCHEME_ITEM", null)
        {
        }

        public SchemeItem(System.Int64 lngId, System.Data.IDbTransaction transaction = null)
            : this()
        {
            // The transaction is set before the select so that the lookup runs inside the caller's
            // transaction when one is passed; the default null runs it without one.
            this.Transaction = transaction;

            // The id is a long, so the formatted text is a plain number; SelectInternal then loads
            // the matching row into this instance.
            string strSql = String.Format("SELECT * FROM SCHEME_ITEM WHERE ID={0}", lngId);
            SelectInternal(strSql);
        }

        #endregion       
        #region Atributos

        /// <summary>
        /// PK, NN
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            // DataConvert receives 0 as its default value, so Id reads 0 when the column holds no
            // convertible value, as on a record that has not been stored yet.
            get { return DataConvert.ToInt64(this["ID"], 0); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// NN
        /// </summary>
        [DataObjectField(false)]
        public long SchemeId
        {
            get { return DataConvert.ToInt64(this["SCHEME_ID"], 0); }
            set { this["SCHEME_ID"] = value; }
        }

        /// <summary>
        /// NN
        /// </summary>
        [DataObjectField(false)]
        public long ProductId
        {
            get
            {
                // Both DBNull and a plain null are caught here, so an unset PRODUCT_ID reads as 0
                // before any conversion is tried.
                if ( this["PRODUCT_ID"] == DBNull.Value || this["PRODUCT_ID"] == null)
                {
                    return 0;
                }
                return DataConvert.ToInt64(this["PRODUCT_ID"], 0);
            }
            set { this["PRODUCT_ID"] = value; }
        }

        /// <summary>
        /// NN
        /// </summary>
        [DataObjectField(false)]
        public decimal Cost
        {
            get
            {
                // DataConvert.ToDecimal gets 0 and int.MaxValue as extra arguments; unlike
                // Discount and LastPayedValue no DBNull check comes first, so null handling
                // depends on DataConvert alone.
                return DataConvert.ToDecimal(this["COST"], 0, int.MaxValue);
            }
            set { this["COST"] = value; }
        }

        [DataObjectField(false)]
        public decimal Discount
        {
            get
            {
                // A DBNull discount reads as 0, so callers can do arithmetic on it without null
                // checks.
                if (this["DISCOUNT"] == DBNull.Value)
                {
                    return 0;
                }
                return DataConvert.ToDecimal(this["DISCOUNT"], 0, int.MaxValue);
            }
            set { this["DISCOUNT"] = value; }
        }

        [DataObjectField(false)]
        public decimal LastPayedValue
        {
            get
            {
                // Same rule as Discount: a DBNull LAST_PAYED_VALUE reads as 0.
                if (this["LAST_PAYED_VALUE"] == DBNull.Value)
                {
                    return 0;
                }
                return DataConvert.ToDecimal(this["LAST_PAYED_VALUE"], 0, int.MaxValue);
            }
            set { this["LAST_PAYED_VALUE"] = value; }
        }        

        #endregion

        /// <summary>
        /// Returns an empty SchemeItem so the base class can produce new objects of this concrete
        /// type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new SchemeItem();
        }

        /// <summary>
        /// ID is the only read-only column; a new array is built on every access.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// ID is the single key column, matching the WHERE ID= lookups used throughout this class.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        #region Select

        /// <summary>
        /// Busca todos os registros da tabela SCHEME_ITEM retornando um grid pronto separado com busca.
        /// </summary>
        /// <returns>DataSet</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(String strFind)
        {
            StringBuilder sql = new StringBuilder();
            // SuperLike searches DESCRIPTION and COST, with AND and OR passed as the two logic
            // operators for combining terms and columns.
            var array = new [] {"DESCRIPTION", "COST" };

            sql.Append(" SELECT * ");
            sql.Append(" FROM ");
            sql.Append(" Scheme_item ");
            // WHERE is appended unconditionally, so the statement is only valid when SuperLike
            // returns a condition for every strFind, including an empty one.
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(array, strFind , SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(sql.ToString());
        }

        /// <summary>
        /// Método para buscar um determinado registro.
        /// </summary>
        /// <returns>DataRow</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
			// Re-reads the record by the ID of the row passed in; indexing Rows[0] throws
			// IndexOutOfRangeException when no row has that ID.
			string strSQL = String.Format("SELECT * FROM SCHEME_ITEM WHERE ID={0}", objOldDataRow["ID"]);
			DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Método com o objetivo de retornar o número de registros da tabela SCHEME_ITEM.
        /// </summary>
        /// <returns></returns>
        public static Int32 GetCount()
        {
            // A throwaway instance is created only to reach the instance method
            // InternalExecuteScalar; DataConvert turns a null result into 0.
            object value = new SchemeItem().InternalExecuteScalar("SELECT COUNT(ID) FROM SCHEME_ITEM");

            return DataConvert.ToInt32(value, 0);
        }

        /// <summary>
        /// Método com o objetivo de retornar o número de registros da tabela SCHEME_ITEM filtrando
        /// uma coluna expecífica.
        /// </summary>
        /// <param name="strField"></param>
        /// <param name="strFindExpression"></param>
        /// <returns></returns>
        public static Int32 GetCount(string strField, string strFindExpression)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT COUNT(ID) FROM SCHEME_ITEM WHERE ");
            // Unlike the grid search, only the one named column is matched against the find
            // expression.
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            object value = new SchemeItem().InternalExecuteScalar(sql.ToString());

            return DataConvert.ToInt32(value, 0);
        }


        public static List<SchemeItem> SelectLimited(int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            // The paging fragments go between SELECT and the column list, limit first and offset
            // second, so SQLFormat's output must be valid in that position.
            sql.Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM SCHEME_ITEM");

            // SelectInternal fills the empty list it is given and returns it as a base type; the
            // as-cast yields null if the returned object is not a List<SchemeItem>.
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), sql.ToString()) as List<SchemeItem>;

        }

        public static List<SchemeItem> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            // Same paging layout as SelectLimited, with an extra leading space before the limit
            // fragment.
            sql.Append(" ").Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM SCHEME_ITEM WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), sql.ToString()) as List<SchemeItem>;

        }

        public static DataSet SelectToGridView(String strFind, long schemeId)
        {
            StringBuilder sql = new StringBuilder();
            // The search columns use the join aliases, so activity name and item cost are matched.
            var array = new string[]{ "A.NAME", "si.COST" };

            sql.Append(" SELECT si.*,a.name as activity_name ");
            sql.Append(" FROM ");
            // The inner join drops any item whose activity_id has no matching activity row.
            sql.Append(" scheme_item si INNER JOIN activity a ON (a.id=si.activity_id) ");
            sql.Append(" WHERE si.scheme_id=? AND ").Append(SQLFormat.SuperLike(array, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
     
            // The ? placeholder in the WHERE clause is bound to schemeId by DataSource.
            return DataObjectRow.DataSource(sql.ToString(), schemeId);
        }

        #endregion 
        #region Insert, Update and Delete

        /// <summary>
        /// Método para inserir visualização na tabela SCHEME_ITEM.
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static SchemeItem Insert(SchemeItem t)
        {
            // Returns whatever the base Insert returns, cast back; the cast gives null if that
            // object is not a SchemeItem.
            return t.Insert() as SchemeItem;
        }

        /// <summary>
        /// Método que executa o Update na tabela SCHEME_ITEM.
        /// </summary>
        /// <returns></returns>        
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static SchemeItem Update(SchemeItem t)
        {
            return t.Update() as SchemeItem;
        }

        /// <summary>
        /// Método com o objetivo de deletar(excluir) registro da tabela SCHEME_ITEM.
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(SchemeItem t)
        {
            t.Delete();            
        }

        #endregion

        #region Static

        public static List<SchemeItem> GetFromPupil(long pupilId)
        {
            // Defaults to returning every item, not only products with classes.
            return GetFromPupil(pupilId, false);
        }

        public static List<SchemeItem> GetFromPupil(long pupilId, bool onlyProductsWithClasses)
        {
            // Collects items of every scheme linked to the pupil through REL_PUPIL_SCHEME with
            // status up to and including 10; the PRODUCT join drops items whose product row is
            // absent.
            string strSql = @"SELECT SI.* 
                                    FROM SCHEME_ITEM SI INNER JOIN SCHEME SCH ON (SI.SCHEME_ID=SCH.ID) 
                                    INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SCH.ID AND RPS.PUPIL_ID=?) 
                                    INNER JOIN PRODUCT PROD ON ( PROD.ID = SI.PRODUCT_ID )
                                    WHERE RPS.STATUS <= 10";

            if (onlyProductsWithClasses)
            {
                // Appended after the status test, so both conditions must hold; only products with
                // PRODUCT_ENROLL_RULE of 0 or more remain.
                strSql += " AND PRODUCT_ENROLL_RULE>=0";
            }
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), strSql, pupilId) as List<SchemeItem>;
        }

        public static List<SchemeItem> GetFromPersonalTrainer(long personalTrainerId)
        {
            // Same shape as GetFromPupil but follows the personal-trainer link table, with no
            // product filter option.
            string strSql = @"SELECT SI.* 
                                    FROM SCHEME_ITEM SI INNER JOIN SCHEME SCH ON (SI.SCHEME_ID=SCH.ID) 
                                    INNER JOIN REL_personal_trainer_SCHEME RPS ON (RPS.SCHEME_ID=SCH.ID AND RPS.personal_trainer_ID=?) 
                                    INNER JOIN PRODUCT PROD ON ( PROD.ID = SI.PRODUCT_ID )
                                    WHERE RPS.STATUS <= 10";

            return new SchemeItem().SelectInternal(new List<SchemeItem>(), strSql, personalTrainerId) as List<SchemeItem>;
        }

        public static SchemeItem GetFromSchemeAndActivity(long schemeId, long activityId)
        {
            // Uses the SelectInternal overload without a list, so one SchemeItem comes back; the
            // activity is matched through the item's product, and the arguments bind to the two ?
            // marks in order, schemeId then activityId.
            return new SchemeItem().SelectInternal(
                    @"SELECT SI.* FROM SCHEME_ITEM SI inner join product p ON (p.id=si.product_id)
                    WHERE SI.SCHEME_ID=? AND p.ACTIVITY_ID=?", schemeId, activityId) as SchemeItem;
        }

        public static List<SchemeItem> GetFromProduct(long productId)
        {
            // The parameter sits on the left of the equality; the comparison is the same as
            // si.product_id = ?.
            string strSql = @"SELECT SI.* FROM SCHEME_ITEM SI where  (? =si.product_id)";
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), strSql, productId) as List<SchemeItem>;
        }

        public static List<SchemeItem> GetFromScheme(long schemeId)
        {
            // Returns every item of one scheme with no joins, so items with missing products are
            // included.
            return new SchemeItem().SelectInternal(
                new List<SchemeItem>(), "SELECT SI.* FROM SCHEME_ITEM SI WHERE SI.SCHEME_ID=?", schemeId) 
                as List<SchemeItem>;
        }

   
        public static List<SchemeItem> SelectAll()
        {
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), "SELECT * FROM SCHEME_ITEM") as List<SchemeItem>;
        }


        /// <summary>
        /// Método que serve para atualizar da tabela scheme_item o campo cost fazendo referencia aos valores
        /// dos produtos associados ao schemeItem
        /// </summary>
        public static void RefreshCostsByProductValues()
        {
            // Sets COST to the product's PRODUCT_VALUE, using 0 where that value is null, but only
            // for items in schemes that have at least one REL_PUPIL_SCHEME row with status
            // strictly below 10.
            DataObjectRow.ExecuteNonQuery(@"UPDATE SCHEME_ITEM SI SET 
                SI.COST=(SELECT COALESCE(P.PRODUCT_VALUE, 0) FROM PRODUCT P WHERE SI.PRODUCT_ID=P.ID)
                WHERE SI.ID IN 
                (SELECT SI.ID FROM SCHEME_ITEM SI 
                INNER JOIN SCHEME SC ON (SI.SCHEME_ID=SC.ID)
                INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SC.ID AND RPS.STATUS < 10));  ");
        }


        internal static List<SchemeItem> SelectByScheme(long lngSchemeId, IDbTransaction transaction = null)
        {
            // Uses the generic static helper so the query can run inside the caller's transaction
            // when one is given.
            return DataObject.SelectInternalList<SchemeItem>(transaction, @"select * from scheme_item where scheme_id=?", lngSchemeId);
        }

        internal static List<SchemeItem> SelectNotEnrolled()
        {
            // An item qualifies when its product's enrol rule exceeds the count of rel_pupil_class
            // rows pointing at it: rule 2 with one enrolment qualifies, rule 2 with two does not.
            string strSql = @"SELECT si.*
                              FROM  scheme_item si 
                                    INNER JOIN scheme s ON (si.scheme_id = s.id)
                                    INNER JOIN rel_pupil_scheme rps ON (rps.scheme_id=s.id)
                                    INNER JOIN product p  ON (p.id=si.product_id)
                              WHERE rps.status <  ? AND p.PRODUCT_enroll_RULE  > 
                                 coalesce(
                                    ( SELECT count(rpc.id)
                                      FROM rel_pupil_class rpc 
                                      WHERE rpc.scheme_item_id =si.id   ),0)   ";


            // The first argument, 11, binds to the status placeholder, which keeps only rows with
            // status below 11.
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), strSql,
                                            11,
                                            Constants.ProductEnrollRule.MinimumOnce) as List<SchemeItem>;
        }

        internal static List<SchemeItem> SelectWhere(long pupilId, long activityId)
        {
            string strSql = @"SELECT si.*
                              FROM  scheme_item si 
                                    INNER JOIN scheme s ON (si.scheme_id = s.id)
                                    INNER JOIN rel_pupil_scheme rps ON (rps.scheme_id=s.id)
                                    INNER JOIN product p  ON (p.id=si.product_id)
                              WHERE rps.status <>  ? AND p.PRODUCT_RELEASE_RULE = ? 
                                    AND  p.activity_id=? AND rps.pupil_id=?   ";


            // Arguments bind to the ? marks in the order they appear: status, release rule,
            // activity, then pupil, so reordering either side changes the query.
            return new SchemeItem().SelectInternal(new List<SchemeItem>(), 
                strSql, 
                11,
                Constants.ProductReleaseRule.CategorySchedule, 
                activityId,
                pupilId) as List<SchemeItem>;
        }

        //Informations about payments based on schemes
        public static DataSet PaymentDistribuition()
        {
            // Counts items per scheme description for each month and year of RPS.PAY, keeping only
            // PAY values later than the current time passed as the parameter, and sorts by year
            // then month.
            return DataObjectRow.DataSource(@"SELECT SC.DESCRIPTION, COUNT(SI.ID) AS TOTAL, 
                EXTRACT(MONTH FROM RPS.PAY) AS MES, EXTRACT(YEAR FROM RPS.PAY) AS ANO
                FROM SCHEME_ITEM SI
                INNER JOIN SCHEME SC ON (SC.ID = SI.SCHEME_ID)
                INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID = SC.ID)
                WHERE RPS.PAY > ?
                GROUP BY SC.DESCRIPTION, EXTRACT(MONTH FROM RPS.PAY), EXTRACT(YEAR FROM RPS.PAY)
                ORDER BY EXTRACT(YEAR FROM RPS.PAY), EXTRACT(MONTH FROM RPS.PAY)",
                DateTime.Now);
        }

        #endregion
    }
}
