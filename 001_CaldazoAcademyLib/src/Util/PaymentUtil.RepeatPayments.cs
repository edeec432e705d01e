using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using TalnoZa.Patterns;
using PersonCreditCard = Caldazo.Academy.Lib.DataObjects.PersonCreditCard;

namespace Caldazo.Academy.Lib.Util
{
    public partial class PaymentUtil
    {
        /// <summary>
        /// The parcels awaiting an electronic charge (Paid = PaidSchedule) that the card pays:
        /// those of its owner and those linked to it (REL_CREDIT_CARD_DEAL), each as
        /// { Entities.Deal, Entities.Person }, oldest first. Only parcels due by tomorrow unless
        /// notDueToo; only recurring payment methods unless anyPaymentMethod (a manual charge).
        /// </summary>
        public static List<object[]> GetRepatMaturityDeals(PersonCreditCard personCreditCard, bool notDueToo, bool anyPaymentMethod)
        {
            var linkedDealIds = DataObjectRow.DataSource("SELECT DEAL_ID FROM REL_CREDIT_CARD_DEAL WHERE PERSON_CREDIT_CARD_ID = ?", personCreditCard.Id)
                                             .Tables[0].Rows.Cast<DataRow>()
                                             .Select(row => DataConvert.ToInt64(row["DEAL_ID"], 0L))
                                             .ToList();
            using (var ctx = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = ctx.Context;
                var tomorrow = DateTime.Now.AddDays(1);
                var awaiting = Constants.PayStatus.PaidSchedule;
                var ownerId = personCreditCard.PersonId;
                var deals = (from d in context.Deals
                             join pm in context.PaymentMethods on d.PaymentMethodId equals pm.Id
                             join p in context.Persons on d.PersonId equals p.Id
                             where d.Paid == awaiting &&
                                   (d.PersonId == ownerId || linkedDealIds.Contains(d.Id)) &&
                                   (anyPaymentMethod || pm.Repeating) &&
                                   (notDueToo || d.PayDate < tomorrow)
                             orderby d.PayDate
                             select new { Deal = d, Person = p }).ToListWithRetry(3);
                return deals.Select(item => new object[] { item.Deal, item.Person }).ToList();
            }
        }

        /// <summary>
        /// Post-dated parcels (Paid = PaidSchedule, a check or card) whose date has come become
        /// paid; those of a recurring payment method wait for their electronic charge instead.
        /// </summary>
        public static void PayAllSchedulePayments()
        {
            DataObjectRow.ExecuteNonQuery(
                @"UPDATE DEAL D SET D.PAID = ? WHERE D.PAID = ? AND D.PAY_DATE <= ?
                  AND NOT EXISTS (SELECT 1 FROM PAYMENT_METHOD PM WHERE PM.ID = D.PAYMENT_METHOD_ID AND PM.REPEATING = 1)",
                Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule, DateTime.Now);
        }

        /// <summary>
        /// Whether parcels of a recurring payment method await their electronic charge
        /// (Paid = PaidSchedule): those of the payment whose first parcel is firstParcelId, or the
        /// person's ones already due (by tomorrow); a filter of -1 is not applied.
        /// </summary>
        public static bool HaveRepeatPayments(long firstParcelId, long personId)
        {
            var sql = @"SELECT COUNT(*) FROM DEAL D INNER JOIN PAYMENT_METHOD PM ON PM.ID = D.PAYMENT_METHOD_ID
                        WHERE D.PAID = ? AND PM.REPEATING = 1";
            var parameters = new List<object> { Constants.PayStatus.PaidSchedule };
            if (firstParcelId > 0)
            {
                sql += " AND D.FIRST_PARCEL_ID = ?";
                parameters.Add(firstParcelId);
            }
            if (personId > 0)
            {
                sql += " AND D.PERSON_ID = ? AND D.PAY_DATE < ?";
                parameters.Add(personId);
                parameters.Add(DateTime.Now.AddDays(1));
            }
            return DataConvert.ToInt64(DataObjectRow.ExecuteScalar(sql, parameters.ToArray()), 0L) > 0;
        }

        /// <summary>
        /// Parcels awaiting an electronic charge whose charge went through (a TEF transaction of
        /// status 100, see TefService) become paid.
        /// </summary>
        public static void UpdateRepeatingPayments()
        {
            using (var ctx = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = ctx.Context;
                var awaiting = Constants.PayStatus.PaidSchedule;
                var charged = (from d in context.Deals
                               join rdtt in context.RelDealTefTransaction on d.Id equals rdtt.DealId
                               join tt in context.TefTransactions on rdtt.TefTransactionId equals tt.Id
                               where d.Paid == awaiting && tt.Status == 100
                               select d).Distinct().ToListWithRetry(3);
                foreach (var deal in charged)
                    deal.Paid = Constants.PayStatus.Paid;
                context.SaveChanges();
            }
        }
    }
}
