/*
 * Reads deal data for reports in three ways: a daily average of paid amounts through the Entity
 * Framework context, ticket sale batches and income product lines through raw SQL with positional
 * ? parameters, and an in-memory merge of expenses and incomes into daily totals.
 * ReorderTicketSales also writes: it renumbers a batch's ticket sales by the pay date of their
 * deals and updates the batch's range and amount, or deletes an empty batch. The SQL builders
 * share PaidIn, which appends both the status placeholders and their values, so each builder must
 * append SQL text and parameters in the same order. Methods that take a context from
 * AllThingsManager call Free on it once their work is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data.Entity.SqlServer;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using System.Data.Entity.Core.Objects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    /// <summary>
    /// Holds only static query methods and no state; the nested classes are the row shapes that
    /// SelectByTicketSaleGroup returns.
    /// </summary>
    public class DealQueries
    {
        /// <summary>
        /// Row shape for a deal with its payer and payment method; SelectByTicketSaleGroup fills it
        /// through the derived TicketSaleModel, where empty text columns become string.Empty and
        /// missing numbers become 0 or null.
        /// </summary>
        public class RelIncomeProductModel
        {
            public long DealId { get; set; }
            /// <summary>
            /// Non-nullable: SelectByTicketSaleGroup fills it from the deal date when the pay date
            /// is null.
            /// </summary>
            public DateTime PayDate { get; set; }

            public string Description { get; set; }
            public decimal? Amount { get; set; }
            public string Cpf { get; set; }

            /// <summary>
            /// Null when the ticket sale has no number yet.
            /// </summary>
            public long? TicketSaleNumber { get; set; }

            public string PersonName { get; set; }

            public string PaymentMethodName { get; set; }
            public long? PersonCode { get; set; }
            public string PersonEmail { get; set; }
            /// <summary>
            /// Stays 0 when the deal has no payment method, because that table is left joined.
            /// </summary>
            public long PaymentMehodId { get; set; }
            public long ProductId { get; set; }
            public bool? NeedTicketSale { get; set; }
            public long PersonId { get; set; } // Precisa do cara para poder fazer o filtro por aluno
            public string PersonAddress { get; set; }
            public string PersonCity { get; set; }
            public string PersonCep { get; set; }
            public string PersonState {get; set;}
        }

        /// <summary>
        /// Adds the ticket sale's own id, so each deal row can be traced back to the ticket sale it
        /// belongs to.
        /// </summary>
        public class TicketSaleModel : RelIncomeProductModel
        {
            public long TicketSaleId { get; set; }
        }

        #region Faturamento Total - OK
        /// <summary>
        /// Average deal amount per calendar day over the deals whose Paid status is in payStatus
        /// and whose PayDate lies in the inclusive range; the result is a list of anonymous objects
        /// with PayDate and Amount, returned as Object.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static Object SelectAverageDaily(DateTime initialDate, DateTime finalDate, List<int> payStatus = null)
        {
            IntelliContext context = AllThingsManager.Instance.GetIntelliContext();
            AcademyEntities db = context.Context;
            //para evitar contexts congelados
            db.Configuration.AutoDetectChangesEnabled = false;

            var dictionaryPayStatus = new Dictionary<int, string>();
            foreach (int PayStatusConst in Constants.PayStatusConst.Values)
            {
                dictionaryPayStatus[PayStatusConst] = Constants.PayStatusConst.GetNameByValue(PayStatusConst);
            }

            // A null list means Paid only; an empty list is kept as it is and then matches no
            // deal.
            if (payStatus == null)
            {
                payStatus = new List<int>() { Constants.PayStatus.Paid };
            }   


            // TruncateTime drops the time part in the database, so a deal paid at 09:00 and one
            // paid at 18:00 on the same day fall into one group, and the database averages each
            // group. Example: amounts 100 and 50 on one day give 75.
            var result = db.Deals
                         .Where(d =>
                         payStatus.Any(item => item == d.Paid) &&
                         (d.PayDate >= (DateTime)initialDate && d.PayDate <= (DateTime)finalDate))
                         .Select(d => new
                         {
                             DealId = d.Id,
                             PayDate = EntityFunctions.TruncateTime(d.PayDate),
                             d.Amount

                         }).GroupBy(q => q.PayDate)
                         .Select(g => new
                         {
                             PayDate = g.Key,
                             Amount = g.Average(item => item.Amount)

                         }).ToListWithRetry(3);

            // The list is already materialized here, so the context can be released before
            // returning.
            context.Free();
            return result;
           
        }
        #endregion

        #region Movimento de Ticket  Venda
        /// <summary>
        /// The deals of one ticket sale batch, one row per deal, with its ticket number, person
        /// and payment method.
        /// </summary>
        public static List<TicketSaleModel> SelectByTicketSaleGroup(long ticketSaleGroupId)
        {
            // The person comes from the ticket sale rather than the deal, and the description
            // comes from the relation row when it has one; the inner joins drop ticket sales that
            // have no deals. Rows come ordered by ticket number, then deal id.
            var dataSet = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(
                @"SELECT TS.ID AS TICKET_SALE_ID, TS.NUMBER, D.ID AS DEAL_ID, D.PAY_DATE, D.DEAL_DATE,
                         COALESCE(RTSD.DESCRIPTION, D.DESCRIPTION) AS DESCRIPTION, D.AMOUNT,
                         P.ID AS PERSON_ID, P.CPF, P.NAME, P.CODE, P.MAIL, P.ADDRESS, P.CITY, P.STATE, P.CEP,
                         PM.ID AS PAYMENT_METHOD_ID, PM.NAME AS PAYMENT_METHOD_NAME
                  FROM TICKET_SALE TS
                       INNER JOIN REL_TICKET_SALE_DEAL RTSD ON (RTSD.TICKET_SALE_ID = TS.ID)
                       INNER JOIN DEAL D ON (D.ID = RTSD.DEAL_ID)
                       INNER JOIN PERSON P ON (P.ID = TS.PERSON_ID)
                       LEFT JOIN PAYMENT_METHOD PM ON (PM.ID = D.PAYMENT_METHOD_ID)
                  WHERE TS.TICKET_SALE_GROUP_ID = ?
                  ORDER BY TS.NUMBER, D.ID", ticketSaleGroupId);

            // Null columns map to null for the nullable numbers, to 0 for ids and to string.Empty
            // for text.
            return dataSet.Tables[0].Rows.Cast<System.Data.DataRow>().Select(row => new TicketSaleModel
            {
                TicketSaleId = DataConvert.ToInt64(row["TICKET_SALE_ID"], 0L),
                TicketSaleNumber = row["NUMBER"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["NUMBER"]),
                DealId = DataConvert.ToInt64(row["DEAL_ID"], 0L),
                PayDate = row["PAY_DATE"] == DBNull.Value ? DataConvert.ToDateTime(row["DEAL_DATE"]) : Convert.ToDateTime(row["PAY_DATE"]),
                Description = DataConvert.ToString(row["DESCRIPTION"], string.Empty),
                Amount = row["AMOUNT"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(row["AMOUNT"]),
                PersonId = DataConvert.ToInt64(row["PERSON_ID"], 0L),
                Cpf = DataConvert.ToString(row["CPF"], string.Empty),
                PersonName = DataConvert.ToString(row["NAME"], string.Empty),
                PersonCode = row["CODE"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["CODE"]),
                PersonEmail = DataConvert.ToString(row["MAIL"], string.Empty),
                PersonAddress = DataConvert.ToString(row["ADDRESS"], string.Empty),
                PersonCity = DataConvert.ToString(row["CITY"], string.Empty),
                PersonState = DataConvert.ToString(row["STATE"], string.Empty),
                PersonCep = DataConvert.ToString(row["CEP"], string.Empty),
                PaymentMehodId = DataConvert.ToInt64(row["PAYMENT_METHOD_ID"], 0L),
                PaymentMethodName = DataConvert.ToString(row["PAYMENT_METHOD_NAME"], string.Empty)
            }).ToList();
        }

        /// <summary>
        /// Numbers the batch's ticket sales consecutively from the group's StartTicketSaleNumber,
        /// in the pay-date order of their deals, then stores the last number and the summed amount
        /// on the group. Returns true on success or for an empty batch and false when any step
        /// throws; the context is released in every case.
        /// </summary>
        public static bool ReorderTicketSales(long ticketSaleGroupId)
        {            
            IntelliContext context = AllThingsManager.Instance.GetIntelliContext();
            AcademyEntities db = context.Context;
            try
            {
                List<TicketSale> lstTicketSales = db.TicketSales.Where(a => a.TicketSaleGroupId == ticketSaleGroupId).ToList();
                TicketSaleGroup ticketSaleGroup = db.TicketSaleGroups.FirstOrDefault(g => g.Id == ticketSaleGroupId);

                // A batch without ticket sales is deleted, if the group row exists, instead of
                // being numbered, and this counts as success.
                if (lstTicketSales.Count == 0)
                {                    
                    if (ticketSaleGroup != null)
                    {
                        db.TicketSaleGroups.Attach(ticketSaleGroup);
                        db.Entry(ticketSaleGroup).State = System.Data.Entity.EntityState.Deleted;
                        db.SaveChanges();
                    }
                    
                    return true;
                }

                List<Deal> lstDeals = new List<Deal>();

                // Ticket sales whose deal is not found are left out of the numbering and keep
                // their old number, but they still count in the group's Amount below.
                foreach (TicketSale ticketSale in lstTicketSales)
                {
                    Deal deal = db.Deals.FirstOrDefault(d => d.Id == ticketSale.DealId);
                    if (deal != null)
                    {
                        lstDeals.Add(deal);
                    }
                }

                //Organiza a lista por data de pagamento
                lstDeals = lstDeals.OrderBy(a => a.PayDate).ToList();

                // Holds the last number handed out; if no deal was found it stays at the start
                // number, which then also becomes the end number.
                long number = ticketSaleGroup.StartTicketSaleNumber; //Primeiro valor de ticket
                for (int i = 0; i < lstDeals.Count; i++)
                {
                    // Example: a start of 500 and three deals give 500, 501 and 502, and
                    // EndTicketSaleNumber becomes 502.
                    number = ticketSaleGroup.StartTicketSaleNumber + i; //Todo vez que entrar no loop por causa do primeiro i = 0, numbere será igual startTicketSaleNumber
                    // The first ticket sale with this deal's id receives the number.
                    TicketSale ticketSale = lstTicketSales.FirstOrDefault(ts => ts.DealId == lstDeals[i].Id);
                    ticketSale.Number = number;
                    db.TicketSales.Attach(ticketSale);
                    db.Entry(ticketSale).State = System.Data.Entity.EntityState.Modified;
                    // Saved once per ticket sale, so a failure midway leaves the earlier numbers
                    // stored while the method returns false.
                    db.SaveChanges();
                }

                ticketSaleGroup.EndTicketSaleNumber = number;
                // Sums every ticket sale of the batch, including those whose deal was not found.
                ticketSaleGroup.Amount = lstTicketSales.Sum(ts => ts.Amount);
                db.TicketSaleGroups.Attach(ticketSaleGroup);
                db.Entry(ticketSaleGroup).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
            }
            catch
            {
                return false;
            }
            finally
            {
                context.Free();
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Junta as duas coleções para calcular o valor total de cada dia
        /// </summary>
        public static IEnumerable<TotalModel> SelectTotalGrouped(IEnumerable<ExpenseModel> expenseModels, IEnumerable<SelectByActivityAndMonthModel> selectByActivityAndMonthModels)
        {
            // Expenses are made negative and incomes stay positive in one ExpenseModel sequence,
            // so the sign alone tells them apart in the grouping below.
            IEnumerable<ExpenseModel> allModels = expenseModels.Select(eM => new ExpenseModel
            {
                DealId = eM.DealId,
                Name = eM.Name,
                Amount = -1d * eM.Amount,
                PayDate = eM.PayDate,
                Status = eM.Status,
                PaymentMethodName = eM.PaymentMethodName,
                Paid = eM.Paid,
                PersonId = eM.PersonId
            }).Union(selectByActivityAndMonthModels.Select(sMM => new ExpenseModel
            {
                DealId = sMM.DealId,
                PersonId = DataConvert.ToInt64(sMM.PersonId),
                PayDate = sMM.PayDate,
                Name = sMM.Name,
                Amount = sMM.Amount,
                PaymentMethodName = sMM.PaymentMethodName,
                Paid = sMM.Paid,
                Status = sMM.Status
            }));

            // Groups by the calendar date of PayDate: Amount is the net, AmountExpense is the sum
            // of the negative values and AmountIncome the sum of the positive ones, while zero
            // amounts count only in the net. Example: an expense of 30 and incomes of 100 and 20
            // on one day give 90, -30 and 120.
            IEnumerable<TotalModel> grouped1 = allModels.GroupBy(eM => new { PayDate = eM.PayDate.Date }, eM => eM.Amount).Select(g => new TotalModel
            {
                PayDate = g.Key.PayDate,
                Amount = g.Sum(),
                AmountExpense = g.Where(em => em < 0).Sum(),
                AmountIncome = g.Where(em => em > 0).Sum(),
            });

            // The sequences are deferred until this point, so both input collections are
            // enumerated only when the list is built.
            return grouped1.ToListWithRetry(3);
        }

        /// <summary>
        /// "d.PAID IN (?, ?, ...)" for the statuses given, Paid alone when none are; the values go
        /// to parameters.
        /// </summary>
        private static string PaidIn(List<int> payStatus, List<object> parameters)
        {
            // Reassigns only the local reference, so the caller's list is left unchanged.
            if (payStatus == null || payStatus.Count == 0)
                payStatus = new List<int> { Constants.PayStatus.Paid };
            // Values are added to parameters in the same order as the placeholders, so this must
            // be called at the point in the SQL where the clause is appended. Example: two
            // statuses add two values and give D.PAID IN (?, ?).
            parameters.AddRange(payStatus.Cast<object>());
            return " D.PAID IN (" + string.Join(", ", payStatus.Select(item => "?")) + ") ";
        }

        /// <summary>
        /// Income product lines of the incomes (operation 1) in the range, one row per line, by
        /// pay date (dateType 0) or by creation date (dateType 1). An id of 0 or less switches
        /// its filter off. Amount is the line's amount, or the deal's when the line has none;
        /// Average is the same amount, so its average is the mean ticket.
        /// </summary>
        public static IEnumerable<SelectByActivityAndMonthModel> SelectByActivityAndMonth(long activityId, long productId, long productClassId, DateTime initialDate, DateTime finalDate, List<int> payStatus, int dateType)
        {
            var parameters = new List<object>();
            // Any dateType other than 1 filters by pay date.
            var dateColumn = dateType == 1 ? "D.CREATE_DATE" : "D.PAY_DATE";
            var sql = new System.Text.StringBuilder();
            // The inner joins keep only deals that have an income with at least one product line,
            // and a deal with several lines gives one row per line.
            sql.Append(@"SELECT D.ID AS DEAL_ID, D.PERSON_ID, D.PAY_DATE, D.CREATE_DATE, D.PAID, PRO.DESCRIPTION AS PRODUCT_DESCRIPTION,
                                P.NAME AS PERSON_NAME, COALESCE(RIP.AMOUNT, D.AMOUNT, 0) AS AMOUNT, PM.NAME AS PAYMENT_METHOD_NAME,
                                COALESCE(AC.NAME, 'Sem atividade') AS ACTIVITY_NAME
                         FROM DEAL D
                              INNER JOIN INCOME INC ON (INC.DEAL_ID = D.ID)
                              INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID)
                              INNER JOIN PRODUCT PRO ON (PRO.ID = RIP.PRODUCT_ID) ");
            // The product class join carries its own placeholder, and its text comes before the
            // date placeholders, so its value must be added first; products not linked to that
            // class drop out.
            if (productClassId > 0)
            {
                sql.Append(" INNER JOIN REL_PRODUCT_CLASS RPC ON (RPC.PRODUCT_ID = PRO.ID AND RPC.PRODUCT_CLASS_ID = ?) ");
                parameters.Add(productClassId);
            }
            // The date column is put into the text, not bound, because only values can be
            // parameters; both ends of the range are inclusive.
            sql.Append(@"     LEFT JOIN PERSON P ON (P.ID = D.PERSON_ID)
                              LEFT JOIN PAYMENT_METHOD PM ON (PM.ID = D.PAYMENT_METHOD_ID)
                              LEFT JOIN ACTIVITY AC ON (AC.ID = PRO.ACTIVITY_ID)
                         WHERE D.OPERATION_TYPE = 1 AND " + dateColumn + " >= ? AND " + dateColumn + " <= ? AND ");
            parameters.Add(initialDate);
            parameters.Add(finalDate);
            // Appended right after the date placeholders and before the optional filters, which
            // matches the order of the values in parameters.
            sql.Append(PaidIn(payStatus, parameters));
            if (activityId > 0)
            {
                sql.Append(" AND PRO.ACTIVITY_ID = ? ");
                parameters.Add(activityId);
            }
            if (productId > 0)
            {
                sql.Append(" AND PRO.ID = ? ");
                parameters.Add(productId);
            }

            var result = new List<SelectByActivityAndMonthModel>();
            foreach (System.Data.DataRow row in Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sql.ToString(), parameters.ToArray()).Tables[0].Rows)
            {
                // A null amount was already turned into 0 by the SQL; paid is read once and used
                // both as the stored number and to look up its status name.
                var amount = DataConvert.ToDouble(row["AMOUNT"], 0);
                var paid = DataConvert.ToInt32(row["PAID"], 0);
                // A missing person or date gives 0 or DateTime.MinValue.
                result.Add(new SelectByActivityAndMonthModel
                {
                    DealId = DataConvert.ToInt64(row["DEAL_ID"], 0),
                    PersonId = DataConvert.ToInt64(row["PERSON_ID"], 0),
                    PayDate = DataConvert.ToDateTime(row["PAY_DATE"], DateTime.MinValue),
                    CreateDate = DataConvert.ToDateTime(row["CREATE_DATE"], DateTime.MinValue),
                    ProductDescription = Convert.ToString(row["PRODUCT_DESCRIPTION"]),
                    Name = Convert.ToString(row["PERSON_NAME"]),
                    Amount = amount,
                    Average = amount,
                    PaymentMethodName = Convert.ToString(row["PAYMENT_METHOD_NAME"]),
                    ActivityName = Convert.ToString(row["ACTIVITY_NAME"]),
                    Paid = paid,
                    Status = Constants.PayStatusConst.GetNameByValue(paid)
                });
            }
            return result;
        }

        /// <summary>
        /// Sales (income product lines, operation 1) created in the range, with the employee the
        /// filter type names: with None the one who took the payment (the receipt's), with
        /// Professor the pupil's teacher, otherwise the employee linked to the pupil. An employee
        /// id of 0 or less, or a period of 0 or less, switches that filter off; the period is the
        /// plan's month period, and PeriodDescription its fidelity name.
        /// </summary>
        public static IEnumerable<SalesDashboardModel> SelectToSalesDashboard(DateTime startDate, DateTime endDate, EnumsUtil.EnumEmployeeFilterType employeeFilterType, long employeeId, short period, List<int> payStatus)
        {
            var parameters = new List<object>();
            string employeeJoin;
            // Every branch names the employee E, so the later E.ID filter and the EP join work
            // whichever branch ran. Any filter type other than None and Professor goes through the
            // pupil-employee link, where a pupil with several linked employees gives one row per
            // employee.
            switch (employeeFilterType)
            {
                case EnumsUtil.EnumEmployeeFilterType.None:
                    employeeJoin = " LEFT JOIN RECEIPT R ON (R.ID = INC.RECEIPT_ID) LEFT JOIN EMPLOYEE E ON (E.ID = R.EMPLOYEE_ID) ";
                    break;
                case EnumsUtil.EnumEmployeeFilterType.Professor:
                    employeeJoin = " LEFT JOIN PUPIL PUP ON (PUP.PERSON_ID = D.PERSON_ID) LEFT JOIN EMPLOYEE E ON (E.ID = PUP.TEACHER_EMP_ID) ";
                    break;
                default:
                    employeeJoin = " LEFT JOIN PUPIL PUP ON (PUP.PERSON_ID = D.PERSON_ID) LEFT JOIN REL_PUPIL_EMPLOYEE RPE ON (RPE.PUPIL_ID = PUP.ID) LEFT JOIN EMPLOYEE E ON (E.ID = RPE.EMPLOYEE_ID) ";
                    break;
            }
            var sql = new System.Text.StringBuilder();
            // The period text is the first fidelity description whose time equals the plan's month
            // period, or 'Sem plano' when there is none; a sale with no employee gets 'Não
            // informado'.
            sql.Append(@"SELECT D.CREATE_DATE, PRO.DESCRIPTION AS PRODUCT_DESCRIPTION, COALESCE(RIP.AMOUNT, D.AMOUNT, 0) AS AMOUNT,
                                COALESCE(AC.NAME, 'Sem atividade') AS ACTIVITY_NAME, COALESCE(EP.NAME, 'Não informado') AS EMPLOYEE_NAME,
                                COALESCE((SELECT FIRST 1 SF.DESCRIPTION FROM SCHEME_FIDELITY SF WHERE SF.FIDELITY_TIME = S.MONTH_PERIOD), 'Sem plano') AS PERIOD_DESCRIPTION
                         FROM DEAL D
                              INNER JOIN INCOME INC ON (INC.DEAL_ID = D.ID)
                              INNER JOIN REL_INCOME_PRODUCT RIP ON (RIP.INCOME_ID = INC.ID)
                              INNER JOIN PRODUCT PRO ON (PRO.ID = RIP.PRODUCT_ID)
                              LEFT JOIN ACTIVITY AC ON (AC.ID = PRO.ACTIVITY_ID)
                              LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.ID = D.REL_PUPIL_SCHEME_ID)
                              LEFT JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) ");
            sql.Append(employeeJoin);
            // The range on CREATE_DATE is inclusive, and the date and PaidIn placeholders appear
            // in the same order in which their values are added.
            sql.Append(@"     LEFT JOIN PERSON EP ON (EP.ID = E.PERSON_ID)
                         WHERE D.OPERATION_TYPE = 1 AND D.CREATE_DATE >= ? AND D.CREATE_DATE <= ? AND ");
            parameters.Add(startDate);
            parameters.Add(endDate);
            sql.Append(PaidIn(payStatus, parameters));
            // The employee is left joined, so once an employee id is given, rows without an
            // employee fail the comparison and drop out.
            if (employeeId > 0)
            {
                sql.Append(" AND E.ID = ? ");
                parameters.Add(employeeId);
            }
            // A deal without a plan has a null month period, so any period filter excludes it.
            if (period > 0)
            {
                sql.Append(" AND S.MONTH_PERIOD = ? ");
                parameters.Add(period);
            }

            var result = new List<SalesDashboardModel>();
            foreach (System.Data.DataRow row in Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sql.ToString(), parameters.ToArray()).Tables[0].Rows)
            {
                // Only the display fields are read; null amounts were already turned into 0 by the
                // SQL.
                result.Add(new SalesDashboardModel
                {
                    CreateDate = DataConvert.ToDateTime(row["CREATE_DATE"], DateTime.MinValue),
                    ProductDescription = Convert.ToString(row["PRODUCT_DESCRIPTION"]),
                    Amount = DataConvert.ToDouble(row["AMOUNT"], 0),
                    ActivityName = Convert.ToString(row["ACTIVITY_NAME"]),
                    EmployeeName = Convert.ToString(row["EMPLOYEE_NAME"]),
                    PeriodDescription = Convert.ToString(row["PERIOD_DESCRIPTION"])
                });
            }
            return result;
        }
    }
}
