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
    public class DealQueries
    {
        public class RelIncomeProductModel
        {
            public long DealId { get; set; }
            public DateTime PayDate { get; set; }

            public string Description { get; set; }
            public decimal? Amount { get; set; }
            public string Cpf { get; set; }

            public long? TicketSaleNumber { get; set; }

            public string PersonName { get; set; }

            public string PaymentMethodName { get; set; }
            public long? PersonCode { get; set; }
            public string PersonEmail { get; set; }
            public long PaymentMehodId { get; set; }
            public long ProductId { get; set; }
            public bool? NeedTicketSale { get; set; }
            public long PersonId { get; set; } // Precisa do cara para poder fazer o filtro por aluno
            public string PersonAddress { get; set; }
            public string PersonCity { get; set; }
            public string PersonCep { get; set; }
            public string PersonState {get; set;}
        }

        public class TicketSaleModel : RelIncomeProductModel
        {
            public long TicketSaleId { get; set; }
        }

        #region Faturamento Total - OK
        [System.Reflection.Obfuscation(Exclude = true)]
        public static Object SelectAverageDaily(DateTime initialDate, DateTime finalDate, List<int> payStatus = null)
        {
            IntelliContext context = AllThingsManager.Instance.GetIntelliContext();
            AcademyEntities db = context.Context;
            //para evitar contexts congelados
            db.Configuration.AutoDetectChangesEnabled = false;

            // This dictionary of status names is filled but not read by the query below.
            var dictionaryPayStatus = new Dictionary<int, string>();
            foreach (int PayStatusConst in Constants.PayStatusConst.Values)
            {
                dictionaryPayStatus[PayStatusConst] = Constants.PayStatusConst.GetNameByValue(PayStatusConst);
            }

            // With no status filter only paid deals are averaged.
            if (payStatus == null)
            {
                payStatus = new List<int>() { Constants.PayStatus.Paid };
            }   


            // Deals are cut to the date part on the server so every deal of one day falls in the
            // same group; the result is the average per deal for each day, not the day's total.
            // Both range ends are inclusive on the full timestamp, so deals later in the day than
            // finalDate's time are left out.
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

            context.Free();
            return result;
           
        }
        #endregion

        #region Movimento de Ticket  Venda
        public static bool ReorderTicketSales(long ticketSaleGroupId)
        {            
            IntelliContext context = AllThingsManager.Instance.GetIntelliContext();
            AcademyEntities db = context.Context;
            try
            {
                List<TicketSale> lstTicketSales = db.TicketSales.Where(a => a.TicketSaleGroupId == ticketSaleGroupId).ToList();
                TicketSaleGroup ticketSaleGroup = db.TicketSaleGroups.FirstOrDefault(g => g.Id == ticketSaleGroupId);

                // A group left without ticket sales is deleted instead of renumbered, and an
                // absent group is treated as success.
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

                // With no matching deals the loop never runs and the group's end number stays
                // equal to its start number.
                long number = ticketSaleGroup.StartTicketSaleNumber; //Primeiro valor de ticket
                for (int i = 0; i < lstDeals.Count; i++)
                {
                    // Numbers run consecutively from the group's start in payment date order, e.g.
                    // start 500 with three deals gives 500, 501, 502 and an end number of 502.
                    number = ticketSaleGroup.StartTicketSaleNumber + i; //Todo vez que entrar no loop por causa do primeiro i = 0, numbere será igual startTicketSaleNumber
                    // A ticket sale whose deal no longer exists gets no new number but its amount
                    // still counts in the group total below.
                    TicketSale ticketSale = lstTicketSales.FirstOrDefault(ts => ts.DealId == lstDeals[i].Id);
                    ticketSale.Number = number;
                    db.TicketSales.Attach(ticketSale);
                    db.Entry(ticketSale).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                }

                ticketSaleGroup.EndTicketSaleNumber = number;
                ticketSaleGroup.Amount = lstTicketSales.Sum(ts => ts.Amount);
                db.TicketSaleGroups.Attach(ticketSaleGroup);
                db.Entry(ticketSaleGroup).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
            }
            catch
            {
            }
            finally
            {
                // Runs on every path, including the early return for an empty group.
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
            // Expenses are negated here so that a single Sum over the day nets them against
            // income. Union drops items the default equality treats as equal, and these are new
            // objects every time, so each row is kept.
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

            // Groups by calendar day only, so an expense at 09:00 and an income at 17:00 on the
            // same date share one row. Amount is the net of the day, e.g. incomes 100 and 50 with
            // an expense of 30 give 120, AmountExpense -30 and AmountIncome 150; zero amounts
            // count in neither side.
            IEnumerable<TotalModel> grouped1 = allModels.GroupBy(eM => new { PayDate = eM.PayDate.Date }, eM => eM.Amount).Select(g => new TotalModel
            {
                PayDate = g.Key.PayDate,
                Amount = g.Sum(),
                AmountExpense = g.Where(em => em < 0).Sum(),
                AmountIncome = g.Where(em => em > 0).Sum(),
            });

            return grouped1.ToListWithRetry(3);
        }
    }
}
