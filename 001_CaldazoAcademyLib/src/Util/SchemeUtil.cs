/*
 * Static helpers for training plans: they price plan items and plans from product values and
 * discounts, reactivate cancelled pupil and personal-trainer plans, record and schedule locks,
 * count the lock days left in a plan's fidelity period and list the unlocked intervals of plans
 * over a date range. Most methods load data objects by id, change their properties in memory and
 * persist them with Update or Insert. Pricing runs from each product's value, through
 * DiscountUtil's per-product discount, to the item cost, and then through the plan discount to the
 * plan cost. SchemeFidelity rows are held in a static list that GetSchemeFidelity and
 * LoadSchemeFidelities share.
 */
#pragma warning disable 1591

namespace Caldazo.Academy.Lib.Util
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using AppRegistry = Caldazo.Academy.Lib.RegistryData.AppRegistry;
    using PersonalTrainer = Caldazo.Academy.Lib.DataObjects.PersonalTrainer;
    using Product = Caldazo.Academy.Lib.DataObjects.Product;
    using RelPersonalTrainerScheme = Caldazo.Academy.Lib.DataObjects.RelPersonalTrainerScheme;
    using Scheme = Caldazo.Academy.Lib.DataObjects.Scheme;
    using SchemeFidelity = Caldazo.Academy.Lib.DataObjects.SchemeFidelity;
    using SchemeItem = Caldazo.Academy.Lib.DataObjects.SchemeItem;
    using PupilLockHistory = Caldazo.Academy.Lib.DataObjects.PupilLockHistory;
    using RelPupilScheme = Caldazo.Academy.Lib.DataObjects.RelPupilScheme;
    using RelSchemeFidelityProduct = Caldazo.Academy.Lib.DataObjects.RelSchemeFidelityProduct;

    /// <summary>
    /// Esta classe faz métodos estáticos genéricos relativos a planos
    /// </summary>
    public class SchemeUtil
    {
        /// <summary>
        /// Permite atualizar o LastPayValue dos produtos de acordo com o desconto aplicado
        /// </summary>
        /// <param name="discount">Desconto do plano</param>
        /// <param name="dataSet">DataSet com os produtos e valores relativos ao plano</param>
        /// <param name="transaction">Transação atual relacionada ao update</param>
        public static void UpdateLastPayedValue(decimal discount, decimal dcmSchemeValue, DataSet dataSet, IDbTransaction transaction = null)
        {
            // Only the first table is read; every row needs SCHEME_ITEM_ID and LIQUID_VALUE
            // columns, and an empty table means no item is updated.
            DataRowCollection rows = dataSet.Tables[0].Rows;

            decimal productsSum = 0;
            // The liquid values are summed first, because each row's share of the plan value is
            // its liquid value divided by this total.
            rows.Cast<DataRow>().ToList().ForEach(x => productsSum += Convert.ToDecimal(x["LIQUID_VALUE"]));

            foreach (DataRow row in rows)
            {
                SchemeItem schemeItem = new SchemeItem(Convert.ToInt64(row["SCHEME_ITEM_ID"]), transaction);

                decimal newValue = 0;

                // This guards the division: when the sum or the plan value is zero, or their
                // product is negative, the item's value stays 0. Example: liquid values of 60 and
                // 40 with a plan value of 200 give shares of 120 and 80.
                if ((productsSum * dcmSchemeValue) > 0)
                {
                    newValue = Convert.ToDecimal(row["LIQUID_VALUE"]) / productsSum * dcmSchemeValue;
                }

                // The discount is a percentage; with 10, the shares 120 and 80 become 108 and 72
                // before rounding.
                newValue = newValue * (1 - discount / 100);
                // Math.Round with two places uses banker's rounding by default, so the rounded
                // item values may not add up exactly to the discounted plan value.
                schemeItem.LastPayedValue = Math.Round(newValue, 2);
                schemeItem.Update();
            }
        }

        /// <summary>
        /// Reativa o objeto RelPupilScheme alterando as propriedades como o status e data de cancelamento e as datas de vencimento e inicio do plano
        /// </summary>
        /// <param name="lngRelPupilSchemeId">Id do RelPupilScheme</param>
        public static void RestorePupilScheme(long lngRelPupilSchemeId, long employeeId = 0)
        {
            RelPupilScheme relPupilScheme = new RelPupilScheme(lngRelPupilSchemeId);
            // Status and cancel date are set only in memory here; they are saved by the single
            // Update call after the dates are recalculated.
            relPupilScheme.Status = (short)Constants.Status.Enable;
            relPupilScheme.CancelDate = DateTime.MaxValue;

            // The status record is built before InitialDate and Pay are overwritten, so its
            // description keeps the old dates next to today's date. Moving it below the date
            // changes would log the new dates in place of the old ones.
            DataObjects.SchemeStatus statusRecord = new DataObjects.SchemeStatus();
            statusRecord.Description = string.Format("Reativação de plano. Data inicial anterior/nova data :{0},{2} Data de vencimento anterior/nova data:{1}{2} ", relPupilScheme.InitialDate.ToString("dd/MM/yyyy"), relPupilScheme.Pay.ToString("dd/MM/yyyy"), DateTime.Now.Date.ToString("dd/MM/yyyy"));
            statusRecord.StatusDate = DateTime.Now;
            statusRecord.SchemeId = relPupilScheme.SchemeId;
            statusRecord.PupilStatus = Constants.Status.Enable;
            statusRecord.EmployeeId = employeeId;
            statusRecord.Insert();

            // By default the plan restarts today, with both the start date and the due date set to
            // today's date.
            relPupilScheme.InitialDate = DateTime.Now.Date;
            relPupilScheme.Pay = DateTime.Now.Date;

            // The configured start day applies only when both settings are positive and today's
            // day of the month is at most UseStartPupilSchemeDayWhen. Example: with a threshold of
            // 10 and a start day of 5, a restore on the 8th dates the plan from the 5th of this
            // month, while a restore on the 12th keeps today.
            if (AppRegistry.Instance.UseStartPupilSchemeDayWhen > 0 && AppRegistry.Instance.StartPupilSchemeDay > 0)
            {
                if (DateTime.Now.Day <= AppRegistry.Instance.UseStartPupilSchemeDayWhen)
                {
                    // When StartPupilSchemeDay is higher than the number of days in the current
                    // month, for example 31 in April, the last day of the month is used.
                    var date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, Math.Min(AppRegistry.Instance.StartPupilSchemeDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
                    relPupilScheme.InitialDate = date;
                    relPupilScheme.Pay = date;
                }
            }

            relPupilScheme.Update();

            // This runs only after the restored plan has been saved.
            PupilUtil.UpdateRegistrationDate(relPupilScheme.PupilId);
        }

        /// <summary>
        /// Restores a personal-trainer plan with the same steps as RestorePupilScheme, including
        /// the pupil start-day settings, and then re-enables the trainer record itself.
        /// </summary>
        public static void RestorePersonalScheme(long lngRelPersonalSchemeId, long employeeId = 0)
        {
            RelPersonalTrainerScheme relPersonalTrainerScheme = new RelPersonalTrainerScheme(lngRelPersonalSchemeId);
            relPersonalTrainerScheme.Status = (short)Constants.Status.Enable;
            relPersonalTrainerScheme.CancelDate = DateTime.MaxValue;

            // The status record stores the trainer plan's SchemeId and puts the enabled status in
            // its PupilStatus field. It is inserted before the dates change, so its description
            // holds the old dates.
            DataObjects.SchemeStatus statusRecord = new DataObjects.SchemeStatus();
            statusRecord.Description = string.Format("Reativação de plano. Data inicial anterior/nova data :{0},{2} Data de vencimento anterior/nova data:{1}{2} ", relPersonalTrainerScheme.InitialDate.ToString("dd/MM/yyyy"), relPersonalTrainerScheme.Pay.ToString("dd/MM/yyyy"), DateTime.Now.Date.ToString("dd/MM/yyyy"));
            statusRecord.StatusDate = DateTime.Now;
            statusRecord.SchemeId = relPersonalTrainerScheme.SchemeId;
            statusRecord.PupilStatus = Constants.Status.Enable;
            statusRecord.EmployeeId = employeeId;
            statusRecord.Insert();

            relPersonalTrainerScheme.InitialDate = DateTime.Now.Date;
            relPersonalTrainerScheme.Pay = DateTime.Now.Date;

            if (AppRegistry.Instance.UseStartPupilSchemeDayWhen > 0 && AppRegistry.Instance.StartPupilSchemeDay > 0)
            {
                if (DateTime.Now.Day <= AppRegistry.Instance.UseStartPupilSchemeDayWhen)
                {
                    var date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, Math.Min(AppRegistry.Instance.StartPupilSchemeDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
                    relPersonalTrainerScheme.InitialDate = date;
                    relPersonalTrainerScheme.Pay = date;
                }
            }

            relPersonalTrainerScheme.Update();

            // The trainer is loaded and enabled after the plan is saved; no other field of the
            // trainer record is changed.
            PersonalTrainer personalTrainer = new PersonalTrainer(relPersonalTrainerScheme.PersonalTrainerId);
            personalTrainer.Status = (short)Constants.Status.Enable;
            personalTrainer.Update();
        }

        /// <summary>
        /// Recomputes item costs and the system discount for every pupil plan whose status is below
        /// Cancelado. The stored plan cost is kept, and the extra discount is solved so that it
        /// reproduces that cost.
        /// </summary>
        public static void RecalcAllDiscountsBySchemeCost()
        {
            // One discount calculator is created and reused for all plans.
            var du = DiscountUtil.Create();
            foreach (var relPupilScheme in RelPupilScheme.SelectAll().Where(x => x.Status < (short)Constants.Status.Cancelado).ToList())
            {                
                var person = DataObjects.Person.GetFromPupilId(relPupilScheme.PupilId);
                var scheme = new Scheme(relPupilScheme.SchemeId);
                decimal currentSchemeCost = scheme.Cost;

                var an = new DiscountAnalizable();
                an.AccordId = scheme.AccordId;
                an.PaymentMethodId = scheme.LastPaymentMethodId;
                an.FamilyMember = scheme.FamilyMember;
                an.Period = scheme.MonthPeriod;
                // Products starts empty and grows inside the item loop. Each product's discount is
                // therefore looked up with the products added up to and including that item, and
                // the plan discount below is looked up with all of them.
                an.Products = new List<long>();
                an.Gender = person.Gender;

                decimal dCost = 0m;
                foreach (var schemeItem in SchemeItem.GetFromScheme(scheme.Id))
                {
                    an.Products.Add(schemeItem.ProductId);
                    schemeItem.Discount = du.GetProductDiscount(schemeItem.ProductId, an);
                    // Item cost is the product's current value minus its discount percent, so
                    // dCost holds the discounted monthly total of the items.
                    schemeItem.Cost = new Product(schemeItem.ProductId).ProductValue * (1 - schemeItem.Discount / 100);
                    schemeItem.Update();
                    dCost += schemeItem.Cost;
                }
                scheme.SystemDiscount = du.GetPlanDiscount(an);

                if (dCost != 0)
                {
                    // This solves for the extra discount: the cost per month divided by the item
                    // total gives the fraction actually paid. Example: a stored cost of 270 over 3
                    // months against items worth 100 gives 0.9, which is a 10 percent total
                    // discount; minus a system discount of 4, that leaves 6.
                    scheme.ExtraDiscount = (1 - currentSchemeCost / dCost / scheme.MonthPeriod) * 100 - scheme.SystemDiscount;
                    // Truncates toward zero to one decimal place, so 6.37 becomes 6.3 and -1.29
                    // becomes -1.2.
                    scheme.ExtraDiscount = (int)(scheme.ExtraDiscount * 10) / (decimal)10;
                    // A total discount above 100 or below 0 cannot be reproduced, so the extra
                    // discount falls back to 0 and the system discount stands alone.
                    if (scheme.ExtraDiscount + scheme.SystemDiscount > 100)
                    {
                        scheme.ExtraDiscount = 0;
                    }
                    else if (scheme.ExtraDiscount + scheme.SystemDiscount < 0)
                    {
                        scheme.ExtraDiscount = 0;
                    }
                }
                else
                {
                    // With no item cost, as for a plan without items, there is nothing to divide
                    // by, so the extra discount is reset.
                    scheme.ExtraDiscount = 0;
                }
                scheme.Update();
            }
        }

        public static void AdjustSchemesMaturity()
        {
            Scheme.AdjustSchemesMaturity();
        }

        /// <summary>
        /// Atualiza os dados de um plano enviado por Id
        /// </summary>
        /// <param name="schemeId"></param>
        /// <param name="onlyNames">Informa se é para atualizar somente os nomes dos itens utilizados no plano</param>
        public static void UpdateSchemeData(long schemeId, string gender, bool onlyNames = false)
        {
            DiscountUtil du = DiscountUtil.Create();
            StringBuilder strBuilderDescription = new StringBuilder();

            // cont only serves as a first-item flag and moves from 0 to 1 once. Products are
            // joined with " + " in the order SelectByScheme returns them, as in A + B + C, and a
            // plan without items gets an empty description.
            int cont = 0;
            foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(schemeId))
            {
                if (cont > 0)
                {
                    strBuilderDescription.Append(" + ").Append(new Product(schemeItem.ProductId).Description);
                }
                else
                {
                    cont++;
                    strBuilderDescription.Append(new Product(schemeItem.ProductId).Description);
                }
            }

            Scheme scheme = new Scheme(schemeId);
            scheme.Description = strBuilderDescription.ToString();
            // With onlyNames, the description is the only change saved; prices and discounts keep
            // their stored values.
            if (onlyNames == false)
            {
                // The analyzable passes the plan's period, accord, family member count and
                // products, plus the gender, and reports no payment method and no parcels.
                DiscountAnalyzable an = new DiscountAnalyzable(scheme, gender);
                decimal dCost = 0;
                decimal dDiscount;
                decimal dProductValue;
                foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(scheme.Id))
                {
                    dDiscount = du.GetProductDiscount(schemeItem.ProductId, an);
                    dProductValue = new Product(schemeItem.ProductId).ProductValue;

                    // Both the item cost and its last paid value are set to the discounted monthly
                    // price; a product worth 100 with a 10 percent discount gives 90.
                    schemeItem.LastPayedValue = schemeItem.Cost = dProductValue - (dProductValue * dDiscount / 100);

                    schemeItem.Update();

                    dCost += schemeItem.Cost;
                }

                scheme.SystemDiscount = du.GetPlanDiscount(an);

                // The item total is per month, so it is scaled by MonthPeriod with its fractional
                // part included. Example: items at 90 and 50 over 3 months give a brute value of
                // 420.
                dCost = dCost * scheme.MonthPeriod;

                scheme.BruteValue = dCost;
                // The system and extra discounts are added together before being applied, so with
                // 5 and 2 percent, 420 becomes 390.6. ExtraDiscount is read as stored, not
                // recomputed.
                scheme.Cost = dCost - (dCost * (scheme.SystemDiscount + scheme.ExtraDiscount) / 100);
            }

            // Update runs in both modes; the items were already saved one by one inside the loop.
            scheme.Update();
        }

        /// <summary>
        /// Calcula o custo do plano somente (não atualiza a tabela). Método utilizado para previsão do custo durante a criação do plano.
        /// </summary>
        /// <param name="schemeId"></param>
        /// <returns></returns>
        public static decimal GetSchemeCost(long schemeId, string gender)
        {
            // Uses the same arithmetic as UpdateSchemeData, but nothing here calls Update or
            // Insert. The changed items and plan stay in memory and are discarded, and only the
            // cost is returned.
            DiscountUtil du = DiscountUtil.Create();
            Scheme scheme = new Scheme(schemeId);
            DiscountAnalyzable an = new DiscountAnalyzable(scheme, gender);

            decimal cost = 0;
            foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(scheme.Id))
            {
                decimal discount = du.GetProductDiscount(schemeItem.ProductId, an);
                decimal productValue = new Product(schemeItem.ProductId).ProductValue;
                schemeItem.LastPayedValue = schemeItem.Cost = productValue - (productValue * discount / 100);
                cost += schemeItem.Cost;
            }
            scheme.SystemDiscount = du.GetPlanDiscount(an);
            cost = cost * scheme.MonthPeriod;
            scheme.BruteValue = cost;
            scheme.Cost = cost - (cost * (scheme.SystemDiscount + scheme.ExtraDiscount) / 100);

            return scheme.Cost;
        }

        /// <summary>
        /// Retorna a quantidade de dias do período de fidelidade do plano
        /// </summary>
        /// <param name="monthPeriod">Período do plano</param>
        /// <returns></returns>
        public static int GetFidelityDays(decimal monthPeriod)
        {
            // MonthPeriod packs days into its first two decimal places: 3.15 gives (3.15 - 3) *
            // 100 = 15 days, and 3.5 gives 50 days, not 5.
            return (int)((monthPeriod - (int)monthPeriod) * 100);
        }

        /// <summary>
        /// Retorna a quantidade de meses do período de fidelidade do plano
        /// </summary>
        /// <param name="monthPeriod">Período do plano</param>
        /// <returns></returns>
        public static int GetFidelityMonths(decimal monthPeriod)
        {
            // Truncation keeps only the whole months, so 3.15 gives 3.
            return (int)(monthPeriod);
        }

        /// <summary>
        /// Retorna a quantidade de dias disponíveis para travamento do plano
        /// </summary>
        /// <param name="relPupilScheme">Objeto RelPupilScheme</param>
        /// <param name="dataListViewLockHistory">DataSet com os travamentos do aluno</param>
        /// <param name="scheme">Objeto Scheme (Se vazio ele pega do RelPupilScheme)</param>
        /// <returns></returns>
        public static int GetLockAvailableDays(RelPupilScheme relPupilScheme, DataSet dataListViewLockHistory, Scheme scheme = null)
        {
            // The scheme argument only supplies MonthPeriod; the product list below always comes
            // from relPupilScheme.SchemeId.
            if (scheme == null)
            {
                scheme = new Scheme(relPupilScheme.SchemeId);
            }

            // This is the start of the fidelity window, counted back from the due date by the
            // encoded months and days; with a period of 3.15 it lies 3 months and 15 days before
            // Pay.
            DateTime initialDate = relPupilScheme.Pay.AddMonths(-GetFidelityMonths(scheme.MonthPeriod)).AddDays(-GetFidelityDays(scheme.MonthPeriod));

            // Only locks with the Normal motive count against the available days; locks with any
            // other motive are ignored.
            var rows = dataListViewLockHistory.Tables[0].Rows.Cast<DataRow>()
                .Where(item => Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(item["lock_motive"], 0) == (short)EnumsUtil.EnumLockMotive.Normal).ToList();

            List<long> locksIds = new List<long>();

            // A lock counts when it ends on or after the window start and has not been counted
            // yet.
            var datesWithinTimeFidelityPeriod = rows.Where(row => (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(row["final_date"]) >= initialDate) &&
                                                        (!locksIds.Any(item => item.Equals(row["id"])))).ToList();

            double durationTotalSum = 0;
            // Each counted lock pushes the window start back by its own length, which can bring
            // older locks into range, so the filter is rerun until a pass finds none. Example: a
            // 10-day lock inside the window moves the start 10 days earlier, which catches a lock
            // that ended 5 days before the original start.
            while (datesWithinTimeFidelityPeriod.Any())
            {
                foreach (var date in datesWithinTimeFidelityPeriod)
                {
                    // The length is the plain difference of the two dates, so a lock from the 1st
                    // to the 10th counts as 9 days.
                    TimeSpan tdLockDurationPeriod = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(date["final_date"]) - Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(date["initial_date"]);
                    try
                    {
                        initialDate = initialDate.AddDays(-tdLockDurationPeriod.TotalDays);
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        // If stepping back passes the earliest representable date, the window
                        // opens to DateTime.MinValue, so the next pass takes in every Normal lock
                        // not yet counted.
                        initialDate = DateTime.MinValue;
                    }

                    // Verifica se o id do travamento ainda não foi adicionado.
                    // Este controle foi criado para evitar que ocorra um loop de infinito no caso de um plano antigo onde um travamento em todo período, não possui uma quantidade de período livre na tabela de scheme_fidelity).
                    locksIds.Add(Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(date["id"]));

                    durationTotalSum += tdLockDurationPeriod.TotalDays;
                }

                datesWithinTimeFidelityPeriod = rows.Where(row => (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(row["final_date"]) >= initialDate) &&
                                                        (!locksIds.Any(item => item.Equals(row["id"])))).ToList();
            }

            SchemeFidelity schemeFidelity = SchemeFidelity.GetByFidelityTime(scheme.MonthPeriod);
            // The starting value is the plan-level limit for this fidelity time, read through
            // SchemeFidelity.GetByFidelityTime and not through the static cache below.
            int availableDays = schemeFidelity.LockDaysAvailable;

            var rspts = RelSchemeFidelityProduct.SelectAllBySchemeFidelityId(schemeFidelity.Id);
            //Lista com Id dos produtos atuais do plano do aluno
            var schemeProductsIds =
                SchemeItem.SelectByScheme(relPupilScheme.SchemeId).Select(item => item.ProductId).ToList();

            // The limit drops to the smallest per-product limit among the products still in the
            // plan. Example: a plan limit of 30 with product limits of 20 and 25 gives 20.
            foreach (var rsfp in rspts)
            {
                if (schemeProductsIds.Any(i => i == rsfp.ProductId))
                {
                    if (rsfp.LockDaysAvailable < availableDays)
                    {
                        availableDays = rsfp.LockDaysAvailable;
                    }
                }
            }

            // Fractional lock days are truncated, and the result can be negative: 20 minus 12.5
            // counted days gives 8.
            return availableDays - (int)durationTotalSum;
        }

        /// <summary>
        /// Retorna os períodos de recesso de todos os alunos entre a data inicial e final informada
        /// </summary>
        /// <param name="startDate">Data inicial</param>
        /// <param name="endDate">Data final</param>
        /// <returns></returns>
        public static List<Triplet<DateTime, DateTime, long>> GetRecessIntervals(DateTime startDate, DateTime endDate)
        {
            // Each Triplet holds the start and end of an unlocked interval and the id of the pupil
            // plan it belongs to.
            List<Triplet<DateTime, DateTime, long>> result = new List<Triplet<DateTime, DateTime, long>>();
            List<PupilLockHistory> lockHistoryList = PupilLockHistory.SelectIntersectPeriodsByRange(startDate, endDate);
            // Each plan with at least one lock touching the range is handled separately in the
            // loop below.
            List<long> relPupilSchemesIds = lockHistoryList.Select(i => i.RelPupilSchemeIId).Distinct().ToList();

            List<PupilLockHistory> lockedLocks = new List<PupilLockHistory>();
            List<DateTime> arrDateTimes = new List<DateTime>();

            List<DateTime> timesIntersect = new List<DateTime>();

            foreach (var relPupilSchemeId in relPupilSchemesIds)
            {
                lockedLocks.Clear();
                arrDateTimes.Clear();

                lockedLocks = lockHistoryList.Where(l => l.RelPupilSchemeIId == relPupilSchemeId).ToList();

                // Lock dates are cut to the day. The gap calculator returns the parts of the range
                // that none of this plan's locks cover, so a lock in the middle of the range
                // leaves one interval before it and one after it.
                Itenso.TimePeriod.TimePeriodCollection arrLocks = new Itenso.TimePeriod.TimePeriodCollection();
                foreach (var lock1 in lockedLocks)
                {
                    arrLocks.Add(new Itenso.TimePeriod.TimeRange(lock1.InitialDate.Date, lock1.FinalDate.Date));
                }

                Itenso.TimePeriod.CalendarTimeRange allPeriods = new Itenso.TimePeriod.CalendarTimeRange(startDate.Date, endDate.Date);

                Itenso.TimePeriod.TimeGapCalculator<Itenso.TimePeriod.TimeInterval> gapCalculator =
                    new Itenso.TimePeriod.TimeGapCalculator<Itenso.TimePeriod.TimeInterval>(new Itenso.TimePeriod.TimeCalendar());

                var ts = gapCalculator.GetGaps(arrLocks, allPeriods);
                foreach (Itenso.TimePeriod.ITimePeriod t in ts)
                {
                    result.Add(new Triplet<DateTime, DateTime, long>(t.Start, t.End, relPupilSchemeId));
                }
            }

            // Plans that are enabled or Trancado but have no lock touching the range get the whole
            // range as a single interval.
            var allActiveRelPupilSchemeIds = RelPupilScheme.SelectAll()
                                        .Where(i => i.Status == (short)Constants.Status.Enable || i.Status == (short)Constants.Status.Trancado).ToList();
            // Locks that cover the entire range are collected separately, and a plan that has one
            // is left out of the result.
            var allLocks = PupilLockHistory.SelectAll().Where(i => i.InitialDate <= startDate.Date && i.FinalDate >= endDate.Date).ToList();
            foreach (var aps in allActiveRelPupilSchemeIds)
            {
                if (lockHistoryList.All(i => i.RelPupilSchemeIId != aps.Id))
                {
                    if (allLocks.All(i => i.RelPupilSchemeIId != aps.Id))
                    {
                        result.Add(new Triplet<DateTime, DateTime, long>(startDate.Date, endDate.Date, aps.Id));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Holds all SchemeFidelity rows and is shared by every caller of this class; it stays
        /// empty until first use and is replaced only by LoadSchemeFidelities.
        /// </summary>
        private static List<SchemeFidelity> _schemeFidelities = new List<SchemeFidelity>();

        /// <summary>
        /// Método utilizado como otimizador do acesso ao banco para a tabela SchemeFidelity, guardando em uma variável em memória
        /// </summary>
        /// <param name="fidelityTime">Período do plano</param>
        /// <returns></returns>
        public static SchemeFidelity GetSchemeFidelity(decimal fidelityTime)
        {
            // The cache loads lazily; if the table has no rows, the list stays empty and every
            // call reloads it.
            if (_schemeFidelities.Count == 0)
            {
                LoadSchemeFidelities();
            }

            // Decimal equality ignores scale, so 3.0 matches a stored 3.
            SchemeFidelity result = _schemeFidelities.FirstOrDefault(item => item.FidelityTime == fidelityTime);

            if (result != null)
            {
                return result;
            }

            // When nothing matches, a new unsaved SchemeFidelity is returned instead of null.
            // Callers need no null check, but they get whatever defaults its constructor sets.
            return new SchemeFidelity();
        }

        /// <summary>
        /// Método utilizado como otimizador do acesso ao banco para a tabela SchemeFidelity, guardando em uma variável em memória
        /// </summary>
        public static void LoadSchemeFidelities()
        {
            // Call this again to refresh the cache after SchemeFidelity rows change; readers see
            // the new list on their next lookup.
            _schemeFidelities = SchemeFidelity.SelectAll();
        }

        /// <summary>
        /// Traca o plano de um aluno por um período especificado
        /// </summary>
        /// <param name="initialDate">Data inicial do travamento</param>
        /// <param name="finalDate">Data final do travamento (Inclusivo)</param>
        /// <param name="lngRelPupilSchemeId">rel_pupil_scheme_id a ser trancado</param>
        /// <param name="strMotive">String enviada pelo motivo do travamento</param>
        /// <param name="enumLockMotive">Forma de calculadora atrelada a conebox de motivo do travamento (junta + 1 em algum período ou mantem o mesmo se cancelar.</param>
        public static void LockSchemePeriod(DateTime initialDate, DateTime finalDate, long lngRelPupilSchemeId, string strMotive,
                                            EnumsUtil.EnumLockMotive enumLockMotive, long employeeId)
        {
            DateTime initialDateT = initialDate;
            DateTime finalDateT = finalDate;

            PupilLockHistory pupilLockHistoryInsert = new PupilLockHistory();

            // The history row stores the given dates unchanged, with finalDate treated as
            // inclusive, and keeps the motive text alongside the motive enum.
            pupilLockHistoryInsert.RelPupilSchemeIId = lngRelPupilSchemeId;
            pupilLockHistoryInsert.InitialDate = initialDateT;
            pupilLockHistoryInsert.FinalDate = finalDateT;
            pupilLockHistoryInsert.Motive = strMotive;
            pupilLockHistoryInsert.LockMotive = (short)(int)enumLockMotive;
            pupilLockHistoryInsert.EmployeeId = employeeId;

            // The history row is inserted before the lock is scheduled.
            // PupilUtil.ScheduleLockRelPupilScheme receives the same dates, motive text and
            // employee, but not the motive enum.
            pupilLockHistoryInsert.Insert();

            PupilUtil.ScheduleLockRelPupilScheme(lngRelPupilSchemeId, initialDateT, finalDateT, strMotive, employeeId);     
        }

        /// <summary>
        /// Pega o travamento por motivo de recesso, coincidente com as datas do travamento atual. Deve ser enviado as datas do período do travamento para pegar os travamentos por recesso coincidentes
        /// </summary>
        /// <param name="startDate">Data inicial</param>
        /// <param name="endDate">Data final</param>
        /// <returns></returns>
        public static List<PupilLockHistory> GetIntersectedRecessLock(DateTime startDate, DateTime endDate)
        {
            // This is the same range query that GetRecessIntervals uses, restricted to
            // AcademyRecess locks; the list is returned just as the query yields it.
            List<PupilLockHistory> listPupilLockHistory = PupilLockHistory.SelectIntersectPeriodsByRange(startDate, endDate, (short)EnumsUtil.EnumLockMotive.AcademyRecess);
            return listPupilLockHistory;
        }

        /// <summary>
        /// Repairs pupil plans marked Trancado whose LockDate is DateTime.MinValue, meaning they
        /// were locked without a lock date, by setting them back to Enable.
        /// </summary>
        public static void FixLockStatus()
        {
            var dateMin = DateTime.MinValue;
            using (var context = TalnoZa.Patterns.SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                // The entities come from the same context. Marking each one Modified makes Entity
                // Framework write all of its columns, not only Status, in the single SaveChanges
                // below.
                var relPupilSchemesWithInvalidStatus = context.Context.RelPupilSchemes.Where(x => x.Status == (short)Constants.Status.Trancado && x.LockDate == dateMin).ToList();
                relPupilSchemesWithInvalidStatus.ForEach(x =>
                {
                    x.Status = (short)Constants.Status.Enable;
                    context.Context.RelPupilSchemes.Attach(x);
                    context.Context.Entry(x).State = System.Data.Entity.EntityState.Modified;
                });
                // All repairs are saved together; if nothing matches, SaveChanges has nothing to
                // write.
                context.Context.SaveChanges();
            }
        }

        /// <summary>
        /// Exposes a plan and a gender to DiscountUtil through IDiscountAnalyzable; values it does
        /// not know are reported as 0 or null.
        /// </summary>
        private class DiscountAnalyzable : IDiscountAnalyzable
        {
            private Scheme _scheme;
            private string _gender;

            public DiscountAnalyzable(Scheme scheme, string gender)
            {
                _scheme = scheme;
                // A null gender becomes an empty string, so Gender never returns null.
                _gender = gender ?? string.Empty;
            }

            public decimal Period
            {
                get
                {
                    return _scheme.MonthPeriod;
                }
            }
            public long PaymentMethodId
            {
                get
                {
                    // No payment method is known when pricing from the plan alone, so 0 is
                    // reported.
                    return 0;
                }
            }
            public int FamilyMember
            {
                get
                {
                    return _scheme.FamilyMember;
                }
            }
            public List<long> Products
            {
                get
                {
                    // The items are queried again on every read, so each read calls SelectByScheme
                    // and reflects the plan's current items.
                    return SchemeItem.SelectByScheme(_scheme.Id).Select(item => item.ProductId).ToList();
                }
            }
            public long AccordId
            {
                get
                {
                    return _scheme.AccordId;
                }
            }
            public int? AdvancePaymentDays
            {
                get
                {
                    return null;
                }
            }
            public int? SchemeAgeDays
            {
                get
                {
                    return null;
                }
            }
            public string Gender
            {
                get
                {
                    return _gender;
                }
            }

            public int Parcels
            {
                get
                {
                    return 0;
                }
            }
        }
    }
}
