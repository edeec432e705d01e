/*
 * Maps the RECEIPT table onto a DataObject and exposes its columns as typed properties. Most of
 * these turn DBNull or null into zero, an empty string or DateTime.MinValue, and DESCRIPTION_MODEL
 * is stored compressed. The id constructor can load inside a caller's IDbTransaction, and GetDeals
 * likewise reads a receipt's deals through the income table within a given transaction. The static
 * methods build SQL, bind values to ? placeholders where used, and return DataSets, lists or rows.
 * Two report queries join receipts to incomes, deals, payment methods, persons and products over
 * an inclusive date range, which can be narrowed to one employee.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject(true)]
    public class Receipt : DataObject
    {
        public Receipt()
            : base("RECEIPT")
        {
        }

        /// <summary>
        /// Passes the optional transaction to the base so that the load below runs on it. Unlike
        /// the ID constructor of other data objects, this one calls the base directly instead of
        /// chaining through this().
        /// </summary>
        public Receipt(long id, IDbTransaction transaction = null)
            : base("RECEIPT", transaction)
        {
            string sSql = string.Format("SELECT * FROM RECEIPT WHERE id={0}", id);
            SelectInternal(sSql);
        }
        #region Atributos

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long AcademyInfoId
        {
            // Like Id and the other long properties, this applies no null handling, unlike the
            // decimal and string properties further down.
            get { return Convert.ToInt64(this["ACADEMY_INFO_ID"]); }
            set { this["ACADEMY_INFO_ID"] = value; }
        }
        [DataObjectField(false)]
        public long PersonId
        {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        [DataObjectField(false)]
        public long EmployeeId
        {
            get { return Convert.ToInt64(this["EMPLOYEE_ID"]); }
            set { this["EMPLOYEE_ID"] = value; }
        }
        /// <summary>
        /// Carries no DataObjectField attribute, unlike its neighbours. A missing date reads as
        /// DateTime.MinValue, which callers can test for in place of null.
        /// </summary>
        public DateTime ReceiptDate
        {
            get
            {
                // Both DBNull.Value and null count as missing. The same pair of checks guards the
                // decimal and text properties below.
                if (this["RECEIPT_DATE"] == DBNull.Value || this["RECEIPT_DATE"] == null)
                {
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["RECEIPT_DATE"]);
            }
            set { this["RECEIPT_DATE"] = value; }

        }
        [DataObjectField(false)]
        public String Description
        {
            get
            {
                if (this["DESCRIPTION"] == DBNull.Value || this["DESCRIPTION"] == null)
                {
                    return string.Empty;
                }
                return Convert.ToString(this["DESCRIPTION"]);
            }
            set { this["DESCRIPTION"] = value; }

        }
        [DataObjectField(false)]
        public String BottomDescription
        {
            // BottomDescription and TopDescription use DataConvert with an empty-string fallback
            // instead of explicit checks, and their setters store values unchanged.
            get { return DataConvert.ToString(this["BOTTOM_DESCRIPTION"], ""); }
            set { this["BOTTOM_DESCRIPTION"] = value; }
        }
        [DataObjectField(false)]
        public String TopDescription
        {
            get { return DataConvert.ToString(this["TOP_DESCRIPTION"], ""); }
            set { this["TOP_DESCRIPTION"] = value; }
        }
        [DataObjectField(false)]
        public decimal BruteValue
        {
            get
            {
                // A missing BruteValue reads as 0, so totals over receipts treat it as nothing
                // instead of failing the conversion.
                if (this["BRUTE_VALUE"] == DBNull.Value || this["BRUTE_VALUE"] == null)
                {
                   return 0;
                }
                return Convert.ToDecimal(this["BRUTE_VALUE"]);
            }
            set { this["BRUTE_VALUE"] = value; }
        }
        [DataObjectField(false)]
        public decimal MoneyAccount
        {
            // Goes through DataConvert.ToDecimal with the extra arguments 0 and int.MaxValue,
            // rather than the explicit null checks its neighbours use.
            get { return DataConvert.ToDecimal(this["MONEY_ACCOUNT"], 0, int.MaxValue); }
            set { this["MONEY_ACCOUNT"] = value; }
        }
        [DataObjectField(false)]
        public decimal DiscountValue
        {
            get
            {
                if (this["DISCOUNT_VALUE"] == DBNull.Value || this["DISCOUNT_VALUE"] == null)
                {
                    return 0;
                }
                return Convert.ToDecimal(this["DISCOUNT_VALUE"]);
            }
            set { this["DISCOUNT_VALUE"] = value; }
        }
        [DataObjectField(false)]
        public decimal LiquidValue
        {
            get
            {
                // The getter only reads the stored column and nothing here derives it from
                // BruteValue, DiscountValue or FineValue, so callers must keep those values
                // consistent themselves.
                if (this["LIQUID_VALUE"] == DBNull.Value || this["LIQUID_VALUE"] == null)
                {
                    return 0;
                }
                return Convert.ToDecimal(this["LIQUID_VALUE"]);
            }
            set { this["LIQUID_VALUE"] = value; }
        }
        [DataObjectField(false)]
        public decimal FineValue
        {
            get
            {
                if (this["FINE_VALUE"] == DBNull.Value || this["FINE_VALUE"] == null)
                {
                    return 0;
                }
                return Convert.ToDecimal(this["FINE_VALUE"]);
            }
            set { this["FINE_VALUE"] = value; }
        }
       
        [DataObjectField(false)]
        public String Comments
        {
            get
            {
                if (this["COMMENTS"] == DBNull.Value || this["COMMENTS"] == null)
                {
                    return string.Empty;
                }
                return Convert.ToString(this["COMMENTS"]);
            }
            set { this["COMMENTS"] = value; }
        }






        #endregion

        public override DataObject CreateNew()
        {
            // Returns a blank Receipt bound to RECEIPT, so the base class can create instances of
            // this concrete type.
            return new Receipt();
        }

        /// <summary>
        /// Campos que não podem ser alterados
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id", }; }
        }

        /// <summary>
        /// Campos que compoem a chave
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        public DateTime InitialDate
        {
            get { return DataConvert.ToDateTime(this["initial_date"]); }
            set { this["initial_date"] = value; }
        }

        public DateTime FinalDate
        {
            get { return DataConvert.ToDateTime(this["final_date"]); }
            set { this["final_date"] = value; }
        }

        public long SchemeId
        {
            // SchemeId reads 0 when the column is missing. InitialDate and FinalDate rely on
            // DataConvert.ToDateTime for that case.
            get { return DataConvert.ToInt64(this["scheme_id"], 0); }
            set { this["scheme_id"] = value; }
        }

        public byte[] DescriptionModel
        {
            get
            {
                // A missing value comes back as null. Otherwise the bytes are unzipped on every
                // read and zipped on every write, so data written through this property is held
                // compressed.
                if (this["DESCRIPTION_MODEL"] == null || this["DESCRIPTION_MODEL"] == DBNull.Value)
                {
                    return null;
                }
                return ZipUtil.UnzipBytes((byte[])this["DESCRIPTION_MODEL"]);
            }
            set { this["DESCRIPTION_MODEL"] = ZipUtil.ZipBytes(value); }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sSql = new StringBuilder();
            // Despite its name, this array is the column list SuperLike searches, here only ID,
            // and no ORDER BY is added.
            string[] saOrderBy = { "ID" };

            sSql.Append(" SELECT * ");
            sSql.Append(" FROM ");
            sSql.Append(" RECEIPT ");

            sSql.Append(" WHERE ").Append(SQLFormat.SuperLike(saOrderBy, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

           
            return DataObjectRow.DataSource(sSql.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the stored row by the caller's id. Rows[0] throws IndexOutOfRangeException
            // if that receipt no longer exists.
            string sSql = string.Format("SELECT * FROM RECEIPT WHERE id={0}", objOldDataRow["id"]);
            DataSet objDs = DataObjectRow.DataSource(sSql);
            return objDs.Tables[0].Rows[0];

        }

        public static int GetCount()
        {
            Receipt objEntidade = new Receipt();
            // The instance exists only to reach InternalExecuteScalar.
            object objReturn = objEntidade.InternalExecuteScalar("SELECT COUNT(ID) FROM RECEIPT");
            return Convert.ToInt32(objReturn);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT COUNT(ID) FROM RECEIPT WHERE ");

            sSql.Append(SQLFormat.SuperLike(strField, strFindExpression));

            Receipt objEntidade = new Receipt();
            object objReturn = objEntidade.InternalExecuteScalar(sSql.ToString());
            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Retorna uma lista de recibos no banco de dados limitado por paginas, ex.: LIMIT 0,30
        /// O inicio é determinado pela propriedade Offset e a (quantidade de 30) pela propriedade Limit
        /// </summary>
        /// <returns></returns>
        public static List<Receipt> SelectLimited(int offset, int limit)
        {
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT ");
            // Paging fragments go between SELECT and the column list, Limit first and then OffSet,
            // as in the other data objects.
            sSql.Append(SQLFormat.Limit(limit));
            sSql.Append(SQLFormat.OffSet(offset));
            sSql.Append("* FROM RECEIPT");
            return new Receipt().SelectInternal(new List<Receipt>(), sSql.ToString()) as List<Receipt>;
        }


        public static List<Receipt> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT ");
            sSql.Append(" ").Append(SQLFormat.Limit(limit));
            sSql.Append(SQLFormat.OffSet(offset));
            sSql.Append("* FROM RECEIPT WHERE ");
            // The filter goes after the paging fragments and uses the same SuperLike form as the
            // filtered GetCount.
            sSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Receipt().SelectInternal(new List<Receipt>(), sSql.ToString()) as List<Receipt>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Receipt> SelectAll()
        {
            string sSql = "SELECT * FROM RECEIPT";
            return new Receipt().SelectInternal(new List<Receipt>(), sSql) as List<Receipt>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Receipt Insert(Receipt t)
        {
            // Static wrappers expose the instance Insert, Update and Delete to data binding, and
            // the casts expect the base to return a Receipt.
            return (Receipt)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Receipt Update(Receipt t)
        {
            return (Receipt)t.Update();

        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Receipt t)
        {
            t.Delete();
        }

        public static DataObjectRow Select(long lngAcademyInfoId)
        {
            StringBuilder sSQL = new StringBuilder();
            sSQL.Append(" SELECT ");
            sSQL.Append(" *");
            sSQL.Append(" FROM");
            sSQL.Append(" RECEIPT");
            // The argument is matched against RECEIPT.ID, whatever its name suggests.
            sSQL.Append(" WHERE ID = ").Append(lngAcademyInfoId);
            DataObjectRow doCEI = DataObjectRow.SelectSingle(sSQL.ToString());
            return doCEI;
        }
        private decimal GetProportionalPrice(DateTime dealDate, DateTime payDate, decimal schemeCost)
        {
            // Takes the whole days from payDate to dealDate, which is negative when dealDate is
            // earlier, divides by the length of payDate's month, and scales schemeCost. For
            // example, 15 days in a 30-day month at a cost of 90 gives 15/30*90 = 45.00.
            decimal Qtde = dealDate.Subtract(payDate).Days;
            decimal DiasDesteMes = System.DateTime.DaysInMonth(payDate.Year, payDate.Month);
            decimal retorno = ((Qtde / DiasDesteMes) * schemeCost);
            // decimal.Round to two places uses banker's rounding, so 10.125 becomes 10.12 rather
            // than 10.13.
            return decimal.Round(retorno, 2);
        }


        

        public static DataSet SelectByPerson(long personId)
        {
            // LEFT JOINs keep receipts that have no employee or no matching person, with
            // EMPLOYEE_NAME null. personId is bound to the ? and the newest receipt dates come
            // first.
            string sSql=   @"SELECT R.*,P.NAME AS EMPLOYEE_NAME 
                           FROM RECEIPT R 
                                LEFT JOIN EMPLOYEE E ON (E.ID=R.EMPLOYEE_ID)
                                LEFT JOIN PERSON P ON P.ID=E.PERSON_ID
                           WHERE R.PERSON_ID=? order by receipt_date desc";
            return DataObjectRow.DataSource(sSql, personId);
        }



        public static DataSet SelectToReport(long employeeId,DateTime startDate,DateTime endDate)
        {
            List<Object> values = new List<object>();
            // Each receipt gives one row for every deal linked through income. Because every join
            // is LEFT, a receipt with no income still gives one row with the deal columns null.
            string sSql = @"SELECT d.*,P.NAME AS PERSON_NAME,PM.NAME AS PAYMENT_METHOD_NAME,P.CODE as PERSON_CODE,r.id as RECEIPT_ID,r.receipt_date
                            FROM   receipt r left join  income i on (i.receipt_id=r.id )
                                             left join  DEAL d  on (i.deal_id=d.id )";
                sSql += @"
                                        LEFT JOIN PAYMENT_METHOD PM ON (PM.ID=D.PAYMENT_METHOD_ID)
                                        LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)
                                        LEFT JOIN pupil pup ON (P.ID = pup.PERSON_ID)
                            ";
                 // Both ends of the date range are inclusive. Values go into the list in the same
                 // order as the ? placeholders, so any new condition must be added together with
                 // its value.
                 sSql += " where  r.receipt_DATE>= ? AND r.receipt_DATE <= ?";
                values.Add(startDate);
                values.Add(endDate);
                // An employeeId of zero or less keeps every employee. Otherwise a third
                // placeholder takes employeeId.
                if (employeeId > 0)
                {
                    sSql = sSql + " AND r.EMPLOYEE_ID=? ";
                    values.Add(employeeId);
                }
                // Sorting by receipt id and then deal id keeps each receipt's rows together.
                sSql+=" order by r.id,d.id ";
            return DataObjectRow.DataSource(sSql, values.ToArray());
        }

        public static DataSet SelectProductsToReport(long employeeId, DateTime startDate, DateTime endDate)
        {
            List<Object> values = new List<object>();
            // Sums rip.amount per product description and activity name. Incomes with no product
            // link fall into a group whose description and name are null.
            string sSql = @"SELECT sum(rip.amount) as total_amount,prod.description as product_description,a.name as activity_name
                          FROM   receipt r left join  income i on (i.receipt_id=r.id)  
                                             left join  DEAL d  on (i.deal_id=d.id )";
            // The interpolated verbatim string contains no holes, so it adds only literal SQL.
            sSql +=
                $@" 
                                     
                                        left join rel_income_product rip on (rip.income_id=i.id)
                                        left join product prod on (prod.id=rip.product_id)
                                        left join activity a on (a.id=prod.activity_id )
                        where  r.receipt_DATE>= ? AND r.receipt_DATE <= ?";
            values.Add(startDate);
            values.Add(endDate);
            if (employeeId > 0)
            {
                // The employee condition must be appended before the GROUP BY that follows, or the
                // SQL would be out of order.
                sSql = sSql + " AND r.EMPLOYEE_ID=? ";
                values.Add(employeeId);
            }
            sSql +=@"                  group by prod.description,a.name";
            // Ordering by activity and then product lists each activity's products together, in
            // alphabetical order.
            sSql += " order by a.name,prod.description ";
            return DataObjectRow.DataSource(sSql, values.ToArray());
        }

        internal static List<Deal> GetDeals(long receiptId, IDbTransaction transaction)
        {
            // The inner joins keep only deals linked to this receipt through income, and a deal
            // with several incomes on the receipt appears once per income. The caller's
            // transaction goes to SelectInternalList so the read takes part in it.
            string sql = @"select d.* from deal d inner join income i on i.deal_id=d.id and i.receipt_id=? ";
            return SelectInternalList<Deal>(transaction, sql, receiptId);
        }
    }
}
