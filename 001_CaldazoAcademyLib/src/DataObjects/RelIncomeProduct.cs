/*
 * Maps rows of REL_INCOME_PRODUCT, each linking an income to a product with amount, period,
 * quantity, value, discount, payment reason and dates; both constructors accept an optional
 * transaction. Static queries join through INCOME to DEAL and PRODUCT and filter by deal, by a
 * deal's first parcel, by person and product, or by report filters such as year, date range,
 * employee, period and payment reasons. Parameters are positional ? placeholders collected into a
 * list in the order they appear in the SQL. Any optional SQL fragment and its parameter Add must
 * therefore stay in the same relative order. ID and INCOME_ID read through Convert, most other
 * fields through DataConvert.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data.Common;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Linq.Expressions;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelIncomeProduct : DataObject
    {

        #region Construtor

        public RelIncomeProduct(IDbTransaction transaction = null)
            : base("REL_INCOME_PRODUCT", transaction)
        {
        }

        /// <summary>
        /// Chains to the transaction constructor first, so the load below runs under that
        /// transaction.
        /// </summary>
        public RelIncomeProduct(long id,IDbTransaction transaction = null)
            : this(transaction)
        {
            string sql = string.Format(
                                       "SELECT * FROM REL_INCOME_PRODUCT WHERE ID={0}", id);
            SelectInternal(sql);
        }     
        #endregion

        #region Tipados
        [DataObjectField(true)]
        public long Id
        {
            // No DBNull check: a null ID or INCOME_ID makes Convert.ToInt64 throw
            // InvalidCastException.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long IncomeId
        {
            get { return Convert.ToInt64(this["INCOME_ID"]); }
            set { this["INCOME_ID"] = value; }
        }

        [DataObjectField(false)]
        public long ProductId
        {
            get { return DataConvert.ToInt64(this["PRODUCT_ID"]); }
            set { this["PRODUCT_ID"] = value; }
        }

        [DataObjectField(false)]
        public decimal Amount
        {
            get
            {
                // A null amount reads as 0.
                return this["AMOUNT"] != DBNull.Value ? Convert.ToDecimal(this["AMOUNT"]) : 0;
            }
            set { this["AMOUNT"] = value; }
        }
        #endregion

        public override DataObject CreateNew()
        {
            return new RelIncomeProduct();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }  

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelIncomeProduct> SelectAll()
        {
            // Only the ID column is selected, so the returned objects carry no other field values
            // from this query.
            string sql = "SELECT ID FROM REL_INCOME_PRODUCT";

            return new RelIncomeProduct().SelectInternal(new List<RelIncomeProduct>(), sql) as List<RelIncomeProduct>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelIncomeProduct> SelectWhitDealId()
        {
            string sql = "SELECT ID FROM REL_INCOME_PRODUCT";
           
            return new RelIncomeProduct().SelectInternal(new List<RelIncomeProduct>(), sql) as List<RelIncomeProduct>;
        }


        /// <summary>
        /// Summary per deal: product description, amount and product id for every line of every
        /// income of the deal. The inner join on PRODUCT drops lines whose product row is missing.
        /// </summary>
        public static DataSet SelectResumeByDealId(long dealId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append("PRO.DESCRIPTION AS PRODUCT, RIP.AMOUNT,PRO.ID AS PRODUCT_ID ");
            sb.Append("FROM REL_INCOME_PRODUCT RIP ");
            sb.Append("INNER JOIN INCOME INC ON (INC.ID = RIP.INCOME_ID) ");
            sb.Append("INNER JOIN DEAL D ON (D.ID = INC.DEAL_ID) ");
            sb.Append("INNER JOIN PRODUCT PRO ON (PRO.ID = RIP.PRODUCT_ID) ");
            sb.Append("WHERE D.ID = ?");

            return DataObjectRow.DataSource(sb.ToString(), dealId);
        }
        /// <summary>
        /// The deal filter sits in the INCOME join condition, which for an inner join acts as a
        /// WHERE. The LEFT JOIN on PRODUCT keeps lines with no matching product, leaving
        /// PRODUCT_TYPE null for them.
        /// </summary>
        public static DataSet SelectByDealId(long dealId, IDbTransaction transaction = null)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(
@"SELECT rip.id,rip.product_id, 
                                RIP.DESCRIPTION,
                                RIP.PERIOD,
                                RIP.PRODUCT_VALUE,
                                RIP.QUANTITY,
                                RIP.PRODUCT_DISCOUNT,
                                RIP.AMOUNT,
                                PROD.PRODUCT_TYPE ");
            sb.Append("FROM REL_INCOME_PRODUCT RIP ");
            sb.Append("INNER JOIN INCOME INC ON (INC.ID = RIP.INCOME_ID and inc.deal_id=?) ");
            sb.Append("LEFT JOIN PRODUCT PROD ON (prod.ID = RIP.PRODUCT_ID) ");

            return DataObjectRow.DataSource(sb.ToString(), transaction, dealId);
        }

        /// <summary>
        /// Same as SelectByDealId plus the deal id, income id and DEAL.PAID. The extra inner join
        /// on DEAL keeps only lines whose deal row exists.
        /// </summary>
        public static DataSet SelectCompleteByDealId(long dealId, IDbTransaction transaction = null)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(
@"SELECT rip.id,rip.product_id, inc.deal_id, rip.INCOME_ID, D.PAID,
                                RIP.DESCRIPTION,
                                RIP.PERIOD,
                                RIP.PRODUCT_VALUE,
                                RIP.QUANTITY,
                                RIP.PRODUCT_DISCOUNT,
                                RIP.AMOUNT,
                                PROD.PRODUCT_TYPE ");
            sb.Append("FROM REL_INCOME_PRODUCT RIP ");
            sb.Append("INNER JOIN INCOME INC ON (INC.ID = RIP.INCOME_ID and inc.deal_id=?) ");
            sb.Append("INNER JOIN DEAL D ON (INC.DEAL_ID = D.ID) ");
            sb.Append("LEFT JOIN PRODUCT PROD ON (prod.ID = RIP.PRODUCT_ID) ");

            return DataObjectRow.DataSource(sb.ToString(), transaction, dealId);
        }

        /// <summary>
        /// The argument is compared with DEAL.FIRST_PARCEL_ID, not DEAL.ID, and deals with a
        /// negative PAID are excluded. The result also carries the scheme relation id and the
        /// period start date.
        /// </summary>
        public static DataSet SelectByFirstParcelId(long dealId, IDbTransaction transaction = null)
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(
@"SELECT rip.id,rip.product_id,
                                d.rel_pupil_scheme_id,
                                RIP.DESCRIPTION,
                                RIP.PERIOD,
                                RIP.PRODUCT_VALUE,
                                RIP.QUANTITY,
                                RIP.PRODUCT_DISCOUNT,
                                RIP.AMOUNT,
                                rip.period_start_date,
                                PROD.PRODUCT_TYPE ");
            sb.Append("FROM DEAL D INNER JOIN INCOME INC ON (D.FIRST_PARCEL_ID=? AND INC.DEAL_ID=D.ID and d.paid>=0) ");
            sb.Append("INNER JOIN REL_INCOME_PRODUCT RIP ON (INC.ID = RIP.INCOME_ID) ");
            sb.Append("LEFT JOIN PRODUCT PROD ON (prod.ID = RIP.PRODUCT_ID) ");

            return DataObjectRow.DataSource(sb.ToString(), transaction, dealId);
        }

        /// <summary>
        /// Yearly report of monthly-service products for paid income deals: distinct people and
        /// summed amount per product and period, counting only lines whose period starts on or
        /// after initialDate. With groupByMonth the rows are also split by the month of DEAL_DATE
        /// and ordered by that month first.
        /// </summary>
        public static DataSet SelectByYear(int year, DateTime initialDate, bool groupByMonth = false)
        {
            var @params = new List<object>();
            var sql =
                @"select rip.product_id,p.description,rip.period as month_period,";
            if (groupByMonth)
            {
                // Inserted before the aggregate columns so the select list keeps its commas right;
                // the matching GROUP BY branch below adds the same month expression.
                sql += " EXTRACT(MONTH FROM  DEAL_DATE) as month_index,";
            }
            sql +=
                @"     count(distinct(d.person_id)) as people_number,
                              sum(rip.amount) as amount
                        FROM DEAL D 
                        INNER JOIN INCOME I ON (I.DEAL_ID=D.ID and EXTRACT(YEAR FROM  DEAL_DATE) = ? and d.paid>0 and operation_type=? )
                        INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.Income_id=I.ID and rip.period_start_date >= ?)
                        INNER JOIN PRODUCT P ON (p.id =rip.product_id and p.product_type= ? )";

            if (!groupByMonth)
            {
                sql +=
                    @"GROUP BY rip.product_id,p.description,rip.period
                        order by rip.period,p.description,rip.product_id ";
            }
            else
            {
                sql +=
                    @"GROUP BY EXTRACT(month FROM  DEAL_DATE),rip.product_id,p.description,rip.period
                        order by month_index,rip.period,p.description,rip.product_id ";
            }
            // The Add order (year, operation type, initial date, product type) must match the four
            // placeholders as they appear in the joins.
            @params.Add(year);
            @params.Add(Constants.OperationType.Income);
            @params.Add(initialDate);
            @params.Add(Constants.ProductType.MonthlyService);

            return DataObjectRow.DataSource(sql, @params.ToArray());
        }
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelIncomeProduct Insert(RelIncomeProduct r)
        {
            return (RelIncomeProduct)r.Insert();
        }

        /// <summary>
        /// These properties have no DataObjectField attribute, unlike those in the typed region,
        /// and read through DataConvert.
        /// </summary>
        public DateTime PeriodStartDate
        {
            get { return DataConvert.ToDateTime(this["period_start_date"]); }
            set { this["period_start_date"] = value; }
        }

        public decimal Period
        {
            get { return DataConvert.ToDecimal(this["period"]); }
            set { this["period"] = value; }
        }

        public string Description
        {
            get { return DataConvert.ToString(this["DESCRIPTION"]); }
            set { this["DESCRIPTION"] = value; }
        }

        public decimal Quantity
        {
            get { return DataConvert.ToDecimal(this["QUANTITY"]); }
            set { this["QUANTITY"] = value; }
        }

        /// <summary>
        /// The payment-reasons report matches a selected reason n against both n and n + 100 in
        /// this column.
        /// </summary>
        public short PaymentRason
        {
            get { return DataConvert.ToInt16(this["PAYMENT_RASON"]); }
            set { this["PAYMENT_RASON"] = value; }
        }

        public decimal ProductDiscount
        {
            get { return DataConvert.ToDecimal(this["PRODUCT_DISCOUNT"]); }
            set { this["PRODUCT_DISCOUNT"] = value; }
        }

        public decimal ProductValue
        {
            get { return DataConvert.ToDecimal(this["PRODUCT_VALUE"]); }
            set { this["PRODUCT_VALUE"] = value; }
        }

        public DateTime IntervalStart
        {
            get { return DataConvert.ToDateTime(this["INTERVAL_START"]); }
            set { this["INTERVAL_START"] = value; }
        }

        public DateTime IntervalEnd
        {
            get { return DataConvert.ToDateTime(this["INTERVAL_END"]); }
            set { this["INTERVAL_END"] = value; }
        }


        #region SELECTS
        /// <summary>
        /// Lists a person's product lines with deal data, for deals with PAID of zero or more. A
        /// positive productId adds both the extra condition and its parameter, so the placeholder
        /// and argument counts stay equal. Zero or less lists every product.
        /// </summary>
        internal static List<DataObjectRow> Select(long personId, long productId, DbTransaction transaction = null)
        {
            var @params = new List<object>();
            var sql = string.Format(
                "SELECT rip.*,d.rel_pupil_scheme_id,P.PRODUCT_TYPE,d.create_date,d.deal_date,d.id as deal_id, d.first_PARCEL_id " +
                "FROM DEAL D INNER JOIN INCOME I ON (D.PERSON_ID=? AND I.DEAL_ID=D.ID and d.paid>=0)" +
                "INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID=I.ID {0})" +
                "    INNER JOIN PRODUCT P ON (P.ID= RIP.PRODUCT_ID) ", productId > 0 ? "AND RIP.PRODUCT_ID = ?" : string.Empty);

            @params.Add(personId);
            if (productId > 0)
                @params.Add(productId);
            return DataObject.SelectInternalList<DataObjectRow>(transaction: transaction, sql: sql, args: @params.ToArray());
        }
 
        /// <summary>
        /// Grouped report of monthly-service lines with a positive payment reason and period, for
        /// deals created in the inclusive range startDate to endDate. Optional filters are product
        /// class, promoter employee, cashier employee, period and payment reasons. Parameters are
        /// added in the order their placeholders appear: product class, promoter, dates, employee,
        /// period, then reason pairs.
        /// </summary>
        public static List<DataObjectRow> SelectToPaymentRasonsReport(DateTime startDate,DateTime endDate,long employeeId,decimal period,string paymentRasons,long productClassId,long promoterEmployeeId)
        {
             var @params = new List<object>();

             var sql = @"select a.name as accord_name,p.code,p.name pupil_name,act.name as activity_name,ind.description as indication_description,
                            prod.DESCRIPTION,min(rip.payment_rason) as payment_rason ,sum (rip.AMOUNT) as total_amount,
                        rip.period,SF.DESCRIPTION AS SCHEME_FIDELITY_DESCRIPTION, employee_p.NAME as employee_name
                        from deal d inner join person p on (p.id=d.PERSON_ID and d.paid>=0)
                        inner join income i on (i.DEAL_ID=d.id)
                        inner join REL_INCOME_PRODUCT rip on (i.ID=rip.INCOME_ID and rip.payment_rason>0 and rip.PERIOD>0)
                        inner join product prod on (prod.id=rip.product_id and prod.PRODUCT_TYPE=1)";

            // A product class id of zero or less skips this join, so no class filter applies.
            if(productClassId > 0)
            {
                  sql += @"inner join rel_product_class rpc on (rpc.product_id=prod.id and rpc.product_class_id=?)";
                  @params.Add(productClassId);
            }
            if(promoterEmployeeId > 0)
            {
                // The promoter filter keeps only people whose pupil record is linked to that
                // employee.
                sql += @"inner join pupil pup2 on p.id=pup2.person_id
                         inner join rel_pupil_employee rpe on (rpe.pupil_id=pup2.id and rpe.employee_id=?)";
                @params.Add(promoterEmployeeId);
            }

            // The employee filtered below is the one owning the cashier session where the deal was
            // paid.
            sql +=  @"inner join active_cashier ac on (d.ACTIVE_CASHIER_PAID_ID=ac.ID)
                        inner join employee e on (e.ID=ac.EMPLOYEE_ID)
                        inner join person employee_p on (EMPLOYEE_P.id=e.PERSON_ID)
                        LEFT JOIN SCHEME_FIDELITY SF ON (SF.fidelity_time=RIP.PERIOD )
                        left join rel_pupil_scheme rps on (rps.id=d.rel_pupil_scheme_id)
                        left join scheme s on (s.id=rps.scheme_id)
                        left join accord a on (a.id=s.accord_id)
                        left join activity act on (prod.activity_id=act.id)
                        left join pupil pup on (p.id = pup.person_id)
                        left join indication ind on (pup.indication_id = ind.id)
                      where d.CREATE_DATE >= ? and d.CREATE_DATE <= ? ";

             @params.Add(startDate);
             @params.Add(endDate);

             if(employeeId > 0)
             {
                    sql += @" and e.id= ?";
                    @params.Add(employeeId);
             }
             // Period encoding: zero or less means no filter; 1 to 99 means an exact match; 100 or
             // more means at least period minus 100. For example, 6 gives period = 6 and 112 gives
             // period >= 12.
             if(period > 0 )
             {
                 if (period < 100 )
                 {
                    sql += @" and rip.period= ?";
                    @params.Add(period);
                 }  
                 else
                    {
                    sql += @" and rip.period>= ?";
                    @params.Add(period-100);
                 }
             }
             
              var paymentRasonsSql = string.Empty;

              // paymentRasons is a flag string where index 0 is skipped and a '1' at index i
              // selects reason i. "0101" adds conditions for reasons 1 and 3 with parameters 1,
              // 101, 3, 103. A null string throws NullReferenceException at Length; an empty one
              // adds no filter.
              for(var i =1;i < paymentRasons.Length;i++)
              {
                  if(paymentRasons[i] == '1')
                  {
                      if (paymentRasonsSql != string.Empty)
                          paymentRasonsSql += " or ";
                      paymentRasonsSql += " rip.payment_rason = ? or rip.payment_rason = ? ";

                      @params.Add(i);
                      @params.Add(i + 100);
                  }
              }
              // The OR'd reasons are wrapped in parentheses so they combine with the other
              // conditions as one AND term.
              if(paymentRasonsSql != string.Empty)
                sql += string.Format( " and ({0}) ",paymentRasonsSql);

             // Grouping covers every non-aggregated column, so amounts are summed and the lowest
             // payment reason kept per pupil, product, period, employee and the other listed
             // names.
             sql += @"     group by SF.DESCRIPTION,p.name,p.code,prod.DESCRIPTION,rip.PERIOD,employee_p.NAME,a.name,act.name,ind.description
                        order by SF.DESCRIPTION,p.name,p.code,prod.DESCRIPTION,rip.PERIOD,employee_p.NAME,a.name,act.name,ind.description";

            var result = (SelectInternalList<DataObjectRow>(sql: sql, args: @params.ToArray()));
            return result;
        }
        #endregion


        #region DELETE
        /// <summary>
        /// Deletes every product line of the given income, inside the caller's transaction.
        /// </summary>
        internal static void Delete(long incomeId, IDbTransaction transaction)
        {
            DataObjectRow.ExecuteNonQuery("delete from rel_income_product where income_id=?",transaction, incomeId);
        }
        
#endregion
    }
}
