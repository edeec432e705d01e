/*
 * Builds payment parcel schedules for a sale, splits each parcel's value across the sold products,
 * sets a payment-reason code on the income product rows of first parcels, and runs automatic
 * charges for repeating payment methods. MakeParcels produces a DealInfo list, which can start
 * with a money-account entry. MakeParcelsRelProducts fills the RelProductDealInfo lists of such a
 * list from the plan and extra product rows, building each share with MakeRelProductDealInfo.
 * AdjustPaymentRason walks first parcels and rewrites their PaymentRason, using IsEearlierIncome
 * and GetLockDays to decide whether earlier income was still current. Settings come from the
 * AppRegistry singleton, and _adjustPaymentTries is static state shared by every batch run of
 * AdjustPaymentRason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.Sections.Dialogs;
using System.Windows.Forms;
using System.Threading;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.Services;
using System.Diagnostics;
using Deal = Caldazo.Academy.Lib.DataObjects.Deal;
using PaymentMethod = Caldazo.Academy.Lib.DataObjects.PaymentMethod;
using RelIncomeProduct = Caldazo.Academy.Lib.DataObjects.RelIncomeProduct;
using Person = Caldazo.Academy.Lib.DataObjects.Person;
using PersonCreditCard = Caldazo.Academy.Lib.DataObjects.PersonCreditCard;
using RelPupilScheme = Caldazo.Academy.Lib.DataObjects.RelPupilScheme;
using Scheme = Caldazo.Academy.Lib.DataObjects.Scheme;
using SendMail = Caldazo.Academy.Lib.Entities.SendMail;

namespace Caldazo.Academy.Lib.Util
{
    public partial class PaymentUtil
    {
        /// <summary>
        /// Progress callback taking the current count and the total; the batch AdjustPaymentRason
        /// reports (0, total) first and then once for each first parcel it visits.
        /// </summary>
        public delegate void SetProgressDelegate(int value, int max);


        /// <summary>
        /// Failure counter for the batch AdjustPaymentRason: incremented on each exception and
        /// reset to 0 whenever the resume-mode run records a deal id.
        /// </summary>
        private static int _adjustPaymentTries;

        /// <summary>
        /// Esta função checa se um determinado meio de pagamento deve ser documentado. Pôssiveis formas são
        /// Cheques e cartões de crédito.
        /// </summary>
        public static bool IsPaymentMethodDocumented(long lngPaymentMethodeId)
        {
            // Documented methods make MakeParcels mark parcels dated after now as PaidSchedule
            // instead of Paid.
            PaymentMethod paymentMethod = new PaymentMethod(lngPaymentMethodeId);
            
            if (paymentMethod.PaymentType == Constants.PaymentType.Check)
                return true;
            if (paymentMethod.PaymentType == Constants.PaymentType.CreditCard)
                return true;
            
            return false;
        }


        /// <summary>
        /// Returns the parcel list for a sale of finalValue. Person credit is deducted first, a
        /// fine already included in the value can be pulled out and put back on the first parcel,
        /// and the rest is split by the ParcelRulesType setting. firstParcel receives the value of
        /// the first entry not paid with the money-account method, or 0 when there is none.
        /// </summary>
        public static List<DealInfo> MakeParcels(int parcels, out decimal firstParcel, decimal finalValue, decimal planFinalValue, decimal fine,
                                                DateTime firstPayDate, long defaultPaymentMethodId,
                                                bool plansModeEnabled, decimal personMoneyAccount, long moneyAccountpaymentMethodId, bool proportionalCalc, decimal proportion,
                                                List<DataRow> planProductsRows, List<DataRow> extraProductsRows, decimal discount = 0) {
            int fineMode = SingletonPattern<AppRegistry>.Instance.FineMode;
            // Extra product total; only the EqualParcelsMoreExtraProductsInFirstParcel rule reads
            // it, to load the first parcel.
            decimal extraProductValue = extraProductsRows.Sum(item => DataConvert.ToDecimal(item["liquid_value"]));
            var dealInfoList = new List<DealInfo>();

            var grossFinalValue = finalValue;

            firstParcel = 0;
            int fineDay = SingletonPattern<AppRegistry>.Instance.FineDay;
            decimal usedMoneyAccount = 0;

            // Credit is taken from both the gross and plan values. Example: gross 300 with credit
            // 100 gives finalValue 200 and usedMoneyAccount 100. With credit 500 the result would
            // be negative, so usedMoneyAccount becomes the gross 300 and both values become 0.
            if (personMoneyAccount > 0) {
                finalValue = grossFinalValue - personMoneyAccount;
                planFinalValue = planFinalValue - personMoneyAccount;
                if (finalValue < 0) {
                    usedMoneyAccount = grossFinalValue;
                    finalValue = 0;
                    planFinalValue = 0;
                } else {
                    usedMoneyAccount = personMoneyAccount;
                }
            }

            decimal fineValue = 0;                                  // caso a multa esteja baseada apenas em parcelas em atraso de servicos mensais...
            // Under this fine type finalValue is taken to already contain the fine, so it is
            // removed here and re-added to the first parcel below. Percent example: finalValue 220
            // with fine 10 gives 220 / 1.1 = 200 and fineValue 20. Fixed example: fine 15 gives
            // 205 and fineValue 15.
            if (SingletonPattern<AppRegistry>.Instance.FineType == Constants.FineType.OnlySchemeProductsOverdueMonths) {
                decimal discountedValue = 0;
                if (fineMode == Constants.FineMode.Percent) {
                    discountedValue = finalValue / (1 + (fine / 100));
                } else {
                    discountedValue = finalValue - fine;
                }
                fineValue = finalValue - discountedValue;          // calcula o desconto correto da multa
                finalValue = discountedValue;
            }

            // The money-account entry is added only when a method id is given, but the credit was
            // deducted from finalValue whether or not an id is given. The entry is dated now, is
            // Paid, and has HideNumber set.
            if (personMoneyAccount > 0 && moneyAccountpaymentMethodId > 0) {
                DealInfo dealInfo = new DealInfo {
                    DealDate = DateTime.Now,
                    PayParcelStatus = Constants.PayStatus.Paid,
                    PaymentMethodId = moneyAccountpaymentMethodId,
                    Value = usedMoneyAccount,
                    HideNumber = true
                };
                dealInfoList.Add(dealInfo);
            }

            // When credit covers everything, the list holds at most the money-account entry and no
            // parcels are created.
            if (finalValue == 0) {
                firstParcel = 0;
                return dealInfoList;
            }

            // With parcels equal to 0 the loop does not run, so the divisions by parcels inside it
            // are never reached.
            for (int i = 0; i < parcels; i++) {
                var dealInfo = new DealInfo();
                // In plans mode parcels are firstPayDate plus i months. Otherwise they are today's
                // date plus i months.
                if (plansModeEnabled) {
                    if (i == 0) {
                        dealInfo.DealDate = firstPayDate;
                    } else {
                        dealInfo.DealDate = firstPayDate.AddMonths(i);
                    }
                }
                else {
                    dealInfo.DealDate = DateTime.Now.Date.AddMonths(i);
                }
                dealInfo.PaymentMethodId = defaultPaymentMethodId;
                // A parcel dated up to now is Paid. A later parcel is PaidSchedule for a
                // documented method and Paid otherwise.
                dealInfo.PayParcelStatus = dealInfo.DealDate.Date <= DateTime.Now ? Constants.PayStatus.Paid : 
                    PaymentUtil.IsPaymentMethodDocumented(defaultPaymentMethodId) ? Constants.PayStatus.PaidSchedule : Constants.PayStatus.Paid;

                if (SingletonPattern<AppRegistry>.Instance.ParcelRulesType == Constants.ParcelRules.EqualParcels ||
                    SingletonPattern<AppRegistry>.Instance.ParcelRulesType == Constants.ParcelRules.EqualParcelsWithProductsFirst) {
                    // Plain equal split with no rounding: 1000 over 3 parcels gives 333.333… for
                    // each parcel.
                    decimal val = finalValue / parcels;
                    dealInfo.Value = val;
                } else if (SingletonPattern<AppRegistry>.Instance.ParcelRulesType == Constants.ParcelRules.EqualParcelsMoreExtraProductsInFirstParcel) {
                    // In percent fine mode the fine acts as a negative discount. Example:
                    // planFinalValue 1200, proportion 1, 3 parcels, extras 50, discount 10, fine 2
                    // gives (400 + 50) × 0.92 = 414. In fixed mode the whole fine is added before
                    // the discount: (400 + 50 + 15) × 0.9.
                    if (i == 0 && proportionalCalc != false) {
                        if (fineMode == Constants.FineMode.Percent) {
                            dealInfo.Value = ((planFinalValue * proportion / parcels) + extraProductValue) * (1 - ((discount - fine) / 100));
                        } else {
                            dealInfo.Value = ((planFinalValue * proportion / parcels) + extraProductValue + fine) * (1 - (discount / 100));
                        }
                    } else {
                        if (fineMode == Constants.FineMode.Percent) {
                            // Later parcels carry no extras. In percent mode the fine again lowers
                            // the discount. In fixed mode the fine is spread over the parcels:
                            // (1200 + 30) / 3 × 0.9 = 369.
                            dealInfo.Value = (planFinalValue * proportion / parcels) * (1 - ((discount - fine) / 100));
                        } else {
                            decimal Val = ((planFinalValue * proportion + fine) / parcels) * (1 - (discount / 100));
                            dealInfo.Value = Val;
                        }
                    }
                } else if (SingletonPattern<AppRegistry>.Instance.ParcelRulesType == Constants.ParcelRules.ProportionalParcelsMoreExtraProductsInFirstParcel) {
                    // The proportional rule in plans mode gives every later parcel the same
                    // discounted plan share, and the first parcel gets whatever is left of
                    // finalValue. Example: finalValue 1050, planFinalValue 1200, 3 parcels,
                    // discount 10 gives normal parcels of 360 and a first parcel of 1050 − 720 =
                    // 330.
                    if (proportionalCalc && plansModeEnabled) {

                        decimal normalParcelValue = 0;
                        // With PaymentSettingsDiscountInFirst and a discount under 5, the later
                        // parcels stay undiscounted, so the whole discount lands in the first
                        // parcel through the remainder.
                        if (SingletonPattern<AppRegistry>.Instance.PaymentSettingsDiscountInFirst && discount < 5) {
                            normalParcelValue = (planFinalValue / parcels);
                        } else {
                            normalParcelValue = (planFinalValue / parcels) * (1 - (discount / 100));
                        }

                        // Ajuste Matematico
                        if (finalValue - (normalParcelValue * (parcels - 1)) < 0) {
                            // If the later parcels alone would exceed finalValue, they are set to
                            // 0 and the first parcel carries everything. Example: finalValue 500
                            // against 2 × 360 = 720 gives a first parcel of 500.
                            normalParcelValue = 0;
                        }

                        if (i == 0) {
                            dealInfo.Value = finalValue - (normalParcelValue * (parcels - 1));
                        } else {
                            dealInfo.Value = normalParcelValue;
                            // With a fixed pay date, every parcel except the first is moved to the
                            // configured fine day of its month, or its last day when the month is shorter.
                            if (SingletonPattern<AppRegistry>.Instance.FixedPayDate)
                                dealInfo.DealDate = new DateTime(dealInfo.DealDate.Year, dealInfo.DealDate.Month, Math.Min(fineDay, DateTime.DaysInMonth(dealInfo.DealDate.Year, dealInfo.DealDate.Month)));
                        }

                        if (i == 0) {
                            // The first parcel ignores its date. FirtParcelAlwaysPaid forces Paid,
                            // and otherwise a documented method gives PaidSchedule even for a
                            // parcel dated today.
                            dealInfo.PayParcelStatus = SingletonPattern<AppRegistry>.Instance.FirtParcelAlwaysPaid ? Constants.PayStatus.Paid : 
                                PaymentUtil.IsPaymentMethodDocumented(dealInfo.PaymentMethodId) ? Constants.PayStatus.PaidSchedule : Constants.PayStatus.Paid;
                        } else {
                            dealInfo.PayParcelStatus = dealInfo.DealDate.Date <= DateTime.Now ? Constants.PayStatus.Paid : 
                                PaymentUtil.IsPaymentMethodDocumented(defaultPaymentMethodId) ? Constants.PayStatus.PaidSchedule : Constants.PayStatus.Paid;
                        }
                        
                    } else if (plansModeEnabled) {
                        // Plans mode without proportional calculation splits the value equally and
                        // moves each parcel to the first day of its month.
                        dealInfo.Value = finalValue / parcels;
                        dealInfo.DealDate = new DateTime(dealInfo.DealDate.Year, dealInfo.DealDate.Month, 1);
                    } else {
                        dealInfo.Value = finalValue / parcels;
                    }
                }
                if (i == 0) {
                    // Only the first loop parcel gets fineValue; the money-account entry never
                    // does.
                    dealInfo.Value = dealInfo.Value + fineValue;                // adiciona a multa baseada em serviços mensais vencidos a primeira parcela
                }

                dealInfoList.Add(dealInfo);
            }
            // If the money-account method id equals the default method id, every entry is excluded
            // and firstParcel stays 0.
            var parcelsWithoutMoneyAccount = dealInfoList.Where(item => item.PaymentMethodId != moneyAccountpaymentMethodId).ToList();
            if (parcelsWithoutMoneyAccount.Count > 0)
                firstParcel = parcelsWithoutMoneyAccount[0].Value;
            return dealInfoList;
        }

        /// <summary>
        /// Fills RelProductDealInfo on each given DealInfo, so that the product shares of a parcel
        /// add up to the parcel's value. Under EqualParcels every parcel is split by the same
        /// plan/extra ratio. Under the other rules, extra products fill parcels in order first and
        /// the plan products take what remains. Product rows with a zero liquid value are then
        /// listed once in the first parcel.
        /// </summary>
        public static void MakeParcelsRelProducts(List<DealInfo> dealInfoList, decimal proportion, decimal period, decimal fine, List<DataRow> planProductsRows, List<DataRow> extraProductsRows, long schemeId, decimal discount = 0)
        {
            // With no product rows the DealInfo lists are left untouched.
            if ((planProductsRows.Count + extraProductsRows.Count) == 0)
                return;
            var scheme = new Scheme(schemeId);
            var singleParcelTotalValue = dealInfoList.Sum(item => item.Value);
            var extraProductValue = extraProductsRows.Sum(item => DataConvert.ToDecimal(item["liquid_value"]));
            var originalProductsValue = planProductsRows.Sum(item => DataConvert.ToDecimal(item["liquid_value"]));
            // Plan value over the contracted period with the scheme discount applied. Example:
            // plan rows totalling 100, proportion 1, period 12, scheme discount 10 give 100 × 12 ×
            // 0.9 = 1080.
            var planValue = planProductsRows.Sum(item => DataConvert.ToDecimal(item["liquid_value"])) * proportion * period * (1 - (scheme.Discount / 100) );

            // The sale discount is applied to plan plus extras, but the whole cut is taken from
            // the plan. Example: plan 1080, extras 120, discount 10 give a total of 1080, so the
            // plan becomes 960. The plan value is kept unchanged when the result would not be
            // positive.
            if (SingletonPattern<AppRegistry>.Instance.DiscountOnlyInPlans)
            {
                var planDiscountedValue = (planValue + extraProductValue) * (1 - discount / 100);
                if (planDiscountedValue - extraProductValue > 0)
                    planValue = planDiscountedValue - extraProductValue;
                
            }


            if (SingletonPattern<AppRegistry>.Instance.ParcelRulesType == Constants.ParcelRules.EqualParcels)
            {
                var planProductsPercent = MathUtil.Div(planValue, planValue + extraProductValue);
                var extraProductPercent = MathUtil.Div(extraProductValue, planValue + extraProductValue);
                foreach (var dealInfo in dealInfoList)
                {
                    // Clearing first means a repeated call replaces the shares instead of adding
                    // to them.
                    dealInfo.RelProductDealInfo.Clear();
                    foreach (var item in extraProductsRows)
                    {
                        // Each extra row gets parcel value × extras share × its part of the extras
                        // total. Example: parcel 100, extras share 0.1, a row worth half the
                        // extras give 5.
                        dealInfo.RelProductDealInfo.Add(MakeRelProductDealInfo(dealInfo.Value, extraProductPercent, extraProductValue, item));
                    }
                    foreach (var item in planProductsRows)
                    {
                        // Plan rows are weighted against their undiscounted total and carry the
                        // scheme discount on top of the row's own discount, which lowers the
                        // computed quantity.
                        dealInfo.RelProductDealInfo.Add(MakeRelProductDealInfo(dealInfo.Value, planProductsPercent, originalProductsValue, item, scheme.Discount));
                    }
                }
            }
            else
            {
                if (extraProductValue > singleParcelTotalValue)
                {
                    // Reducing planValue to total minus extras makes the extras share equal extras
                    // / total. Each extra row then gets total × share × row / extras, which is
                    // exactly its own liquid value.
                    planValue = singleParcelTotalValue - extraProductValue;
                }
                var extraProductPercent = MathUtil.Div(extraProductValue, planValue + extraProductValue);
                var productsList = new List<RelProductDealInfo>();
                if (extraProductValue > 0)
                {
                    foreach (var item in extraProductsRows)
                    {
                        productsList.Add(MakeRelProductDealInfo( singleParcelTotalValue, extraProductPercent, extraProductValue, item));
                    }
                }
                // With no parcels the method returns here, so the zero-value product pass at the
                // end is also skipped.
                if (dealInfoList.Count == 0)
                    return;
                var dealIndex = 0;
                for (int i = 0; i < productsList.Count; i++)
                {
                    // Greedy walk: dealIndex moves forward past parcels whose shares already add
                    // up exactly to their value. Running out of parcels ends the method, so the
                    // remaining products, the plan fill and the zero-value pass are all skipped.
                    var parcelValueLeft = dealInfoList[dealIndex].Value - dealInfoList[dealIndex].RelProductDealInfo.Sum(item => item.FinalValue);
                    while (parcelValueLeft == 0)
                    {
                        dealIndex++;
                        if (dealIndex >= dealInfoList.Count)
                            return;
                        parcelValueLeft = dealInfoList[dealIndex].Value - dealInfoList[dealIndex].RelProductDealInfo.Sum(item => item.FinalValue);
                    }
                    // When the product fits, its quantity becomes value / discounted unit price.
                    // Example: value 100 at unit 50 with no discount gives 2.000049. A discount of
                    // 99.95% or more sets the quantity to 0, which avoids dividing by zero.
                    if (productsList[i].FinalValue <= parcelValueLeft)
                    {
                        if (1 - productsList[i].Discount / 100 <= 0.0005M)
                        {
                            productsList[i].Quantity = 0;
                        }
                        else
                        {
                            productsList[i].Quantity = MathUtil.Div(productsList[i].FinalValue, productsList[i].ProductValue * (1 - productsList[i].Discount/100)) + 0.000049M; //devido ao arredondamento 
                        }
                        dealInfoList[dealIndex].RelProductDealInfo.Add(productsList[i]);
                    }
                    else
                    {
                        // When the product is larger than the space left, a clone takes exactly
                        // that space and the original keeps the rest. Example: product 300 against
                        // 250 left puts 250 here and carries 50 forward. The i-- below retries the
                        // product on the next parcel when more than 0.005 remains.
                        var remainingProduct = productsList[i].Clone() as RelProductDealInfo;
                        remainingProduct.FinalValue = parcelValueLeft;
                        if (1- remainingProduct.Discount / 100 <= 0.0005M)
                        {
                            remainingProduct.Quantity = 0;
                        }
                        else {
                            remainingProduct.Quantity = remainingProduct.FinalValue/(remainingProduct.ProductValue*(1 - remainingProduct.Discount/100)) + 0.000049M; //devido ao arredondamento
                        }
                        dealInfoList[dealIndex].RelProductDealInfo.Add(remainingProduct);

                        productsList[i].FinalValue = productsList[i].FinalValue - parcelValueLeft;
                        if (productsList[i].FinalValue > 0.005M)
                        {
                            //reexecuta o mesmo produto se o produto for maior que o que cobrir a parcela
                            i--;
                        }
                    }
                }

                // Whatever each parcel still has unassigned goes to the plan rows with share 1, so
                // each row gets leftover × row / plan total, with the scheme discount added.
                foreach (var item in dealInfoList)
                {
                    var parcelValueLeft = item.Value - item.RelProductDealInfo.Sum(i => i.FinalValue);
                    if (parcelValueLeft > 0)
                    {
                        foreach (var oProduct in planProductsRows)
                        {
                            item.RelProductDealInfo.Add(MakeRelProductDealInfo( parcelValueLeft, 1, originalProductsValue, oProduct, scheme.Discount));
                        }
                    }
                }
            }
            // Rows whose liquid value is zero get no share above. A zero entry in the first parcel
            // records them, unless that parcel already lists the same product id.
            foreach (var product in extraProductsRows.Union(planProductsRows).Where(item => DataConvert.ToDecimal(item["liquid_value"]) == 0))
            {
                // The product id comes from PRODUCT_ID when the row's table has that column, and
                // from ID otherwise.
                long productId = Convert.ToInt64(product.Table.Columns.Contains("PRODUCT_ID") ? product["PRODUCT_ID"] : product["ID"]);
                if (dealInfoList.Count == 0)
                    continue;
                if (!dealInfoList[0].RelProductDealInfo.Any(item => item.ProductId == productId))
                {
                    // Arguments (0, 0, 1) yield FinalValue 0. The quantity is 0.000049, or 0 when
                    // the discount is near 100% or the unit price is 0.
                    dealInfoList[0].RelProductDealInfo.Add(MakeRelProductDealInfo(0, 0, 1, product));
                }
            }
        }

        /// <summary>
        /// Builds one product share, FinalValue = round(dealTotal × share × row liquid / products
        /// total, 2). Example: 400 × 0.9 × 30 / 120 = 90. Quantity is FinalValue over the unit
        /// price after the combined discount, plus a rounding pad.
        /// </summary>
        private static RelProductDealInfo MakeRelProductDealInfo(decimal dealTotalValue, decimal productsPecent, decimal productsOriginalValue, DataRow productRow, decimal extraDiscount = 0 )
        {
            
            var retorno = new RelProductDealInfo();
            retorno.FinalValue = Math.Round(dealTotalValue * productsPecent * MathUtil.Div(DataConvert.ToDecimal(productRow["liquid_value"]), productsOriginalValue),2);
            retorno.ProductValue = DataConvert.ToDecimal(productRow["product_value"]);
            retorno.Discount = DataConvert.ToDecimal(productRow["discount"]) + extraDiscount;
            // A combined discount of at least 99.95% or a zero unit price would leave no divisor,
            // so the quantity is set to 0 instead.
            if (1 - (retorno.Discount / 100) <= 0.0005M || retorno.ProductValue == 0)
            {
                retorno.Quantity = 0;
            }
            else {
              retorno.Quantity = retorno.FinalValue / (retorno.ProductValue * (1 - retorno.Discount / 100) ) + 0.000049M; //devido ao arredondamento
            }
            retorno.Description = productRow["description"].ToString();
            retorno.ProductId = Convert.ToInt64(productRow.Table.Columns.Contains("PRODUCT_ID") ? productRow["PRODUCT_ID"] : productRow["ID"]);
            
            return retorno;
        }

        public static bool SamePaymentMethodRequireObs()
        {
            // Returns true when at least one payment method has UseObs set; no particular method
            // is checked.
            var paymentMethodsList = PaymentMethod.SelectAll();
            return paymentMethodsList.Any(item => item.UseObs);
        }
        
        /// <summary>
        /// Batch mode. Without a date it resumes from the deal id stored in
        /// LastPaymentRasonVerified with a fixed start date and stores its progress. With a date it
        /// uses that day's start, deal id 0, and stores nothing.
        /// </summary>
        public static void AdjustPaymentRason(DateTime? dateTime = null, SetProgressDelegate setProgress = null)
        {
            long dealId = 0;
            Trace.WriteLine("AdjustPaymentRason");
            var initialDateTime = new DateTime(2015, 1, 1);
            if (!dateTime.HasValue)
            {
                dateTime = initialDateTime;
                dealId = SingletonPattern<AppRegistry>.Instance.LastPaymentRasonVerified;
                Trace.WriteLine(string.Format("dateTime:{0}  dealId:{1}", dateTime, dealId));
            }
            else
            {
                dateTime = DataConvert.ToDateTime(dateTime).Date;
            }

            var deals = Deal.SelectMoreThan(dealId, DataConvert.ToDateTime(dateTime));
            var i = 0;
            var total = deals.Count();

            if (setProgress != null)
            {
                setProgress(i, total);
                Thread.Sleep(1);
            }
            Trace.WriteLine(string.Format("Deals Count{0}", total));
            // Only first parcels are visited, and the per-deal overload checks this again.
            foreach (var deal in deals.Where(deal => deal.Id == deal.FirstParcelId))
            {
                Trace.WriteLine(string.Format("foreach dealId:{0}", deal.Id));
                // Deals created before the cutoff are skipped but still count toward progress and
                // the pause.
                if (deal.CreateDate >= dateTime)
                {
                    try { 
                        // A failure is logged and, while fewer than 10000 failures have been
                        // counted, ends the run without recording this deal, so a resumed run
                        // starts again after the last recorded id.
                        AdjustPaymentRason(deal.Id);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(string.Format("Erro :{0}", ex.Message));
                        if (_adjustPaymentTries++ < 10000)
                            return;
                    }
                    // Progress is stored only in resume mode, when dateTime still equals the fixed
                    // start. Each stored id lets the next run without a date skip deals already
                    // handled.
                    if (dateTime == initialDateTime)
                    {
                        _adjustPaymentTries = 0;
                        SingletonPattern<AppRegistry>.Instance.LastPaymentRasonVerified = deal.Id;
                    }
                }
                // The 50 ms pause per first parcel means 1000 of them take at least 50 seconds.
                // The progress call uses i++, so its second report also shows 0.
                Thread.Sleep(50);
                if (setProgress != null)
                {
                    setProgress(i++, total);
                    Thread.Sleep(1);
                }
            }
           
        }

        /// <summary>
        /// Recomputes PaymentRason for one first parcel. Deals that are not first parcels, are
        /// canceled, or have no RelPupilScheme are left alone. The code is 100 when the person
        /// already had monthly value paid before this deal, plus a reason constant for each
        /// product. The optional transaction is passed to every load and update.
        /// </summary>
        public static void AdjustPaymentRason(long dealId, DbTransaction transaction = null)
        {
            var deal = new Deal(dealId, transaction);
            if (deal.Id != deal.FirstParcelId || deal.Paid == Constants.PayStatus.Canceled || !deal.RelPupilSchemeId.HasValue)
                return;

            // The range ends one second before CreateDate, so this deal's own moment is outside
            // the total.
            var monthlyValuePaid = Deal.GetMonthlyTotal(DateTime.MinValue, deal.CreateDate.AddSeconds(-1), DataConvert.ToInt64(deal.PersonId), transaction);
            var previousRelIncomeProducts = RelIncomeProduct.SelectByFirstParcelId(deal.Id, transaction).Tables[0].Rows.Cast<DataRow>().ToList();
            var isPreviousRelIncomeProduct = false;
            if (previousRelIncomeProducts.Any())
            {
                // isPreviousRelIncomeProduct becomes true only when the latest period_start_date
                // of this parcel's rows lies within 25 days on either side of the scheme's
                // InitialDate. For example, 10 days after it qualifies and 30 days after it does
                // not.
                var endOfLastPeriod = previousRelIncomeProducts.Max(item => DataConvert.ToDateTime(item["period_start_date"]));
                var scheme = new RelPupilScheme(DataConvert.ToInt64(deal.RelPupilSchemeId),transaction);
                var snapShotTime = scheme.InitialDate;

                if (snapShotTime.AddDays(-25) < endOfLastPeriod)
                {
                    if (scheme.InitialDate.AddDays(25) > endOfLastPeriod)
                    {
                        isPreviousRelIncomeProduct = true;
                    }

                }
            }
                

             // Distinct product/period pairs of this parcel's monthly-service rows. Distinct on
             // the anonymous type compares by value, so duplicate rows collapse into one pair.
             var previousRelIncomeProductsGroup = previousRelIncomeProducts
                .Where(row => DataConvert.ToInt32(row["PRODUCT_TYPE"], 0) == Constants.ProductType.MonthlyService)
                .Select(row => new { productId = DataConvert.ToInt64(row["product_id"]), period = DataConvert.ToInt32(row["period"]) }).Distinct().ToList();

            // Days of grace that IsEearlierIncome adds after a period ends before earlier income
            // stops counting as current.
            int lockRelPupilScheme = SingletonPattern<AppRegistry>.Instance.InactivationThreshold;

            foreach (var productId in previousRelIncomeProductsGroup.Select(item => item.productId).Distinct())
            {
                short paidAll = 0;
                if (monthlyValuePaid > 0)
                    paidAll = 100;
                var relIncomeProducts = RelIncomeProduct.Select(DataConvert.ToInt64(deal.PersonId), productId, transaction);
                // Rows for this person and product that belong to other first parcels created
                // before this deal.
                var firstPeriodsOfPreviousScheme = relIncomeProducts.Where(item => DataConvert.ToInt32(item["first_PARCEL_id"]) != deal.Id
                                                                            && DataConvert.ToDateTime(item["create_date"]) < deal.CreateDate).ToList();
                var newProductsRelIncome = RelIncomeProduct.Select(DataConvert.ToInt64(deal.PersonId), -1, transaction);
                // Monthly-service rows fetched with product id -1, limited to other first parcels
                // created before this deal.
                var newProducts = newProductsRelIncome.Where(item => DataConvert.ToInt32(item["PRODUCT_TYPE"]) == Constants.ProductType.MonthlyService
                                                                            && DataConvert.ToInt32(item["first_PARCEL_id"]) != deal.Id
                                                                            && DataConvert.ToDateTime(item["create_date"]) < deal.CreateDate).ToList();
                // No earlier amount for this product: Enrollement when no earlier monthly service
                // is still current and the period check above passed, ChangeProduct otherwise.
                if (firstPeriodsOfPreviousScheme.Sum(item => DataConvert.ToDecimal(item["amount"])) == 0)
                {
                    if (newProducts.Where(item => IsEearlierIncome(item, deal.DealDate, lockRelPupilScheme, transaction)).Sum(item => DataConvert.ToDecimal(item["amount"])) == 0 && isPreviousRelIncomeProduct)
                    {
                        paidAll += Constants.PaymentRason.Enrollement;
                    }
                    else
                    {
                        paidAll += Constants.PaymentRason.ChangeProduct;
                    }
                }
                else if (firstPeriodsOfPreviousScheme.Where(item => IsEearlierIncome(item, deal.DealDate, lockRelPupilScheme, transaction)).Sum(item => DataConvert.ToDecimal(item["amount"])) == 0
                    && isPreviousRelIncomeProduct)
                {
                    if (newProducts.Where(item => IsEearlierIncome(item, deal.DealDate, lockRelPupilScheme, transaction)).Sum(item => DataConvert.ToDecimal(item["amount"])) == 0)
                    {
                        paidAll += Constants.PaymentRason.ReEnrollement;
                    }
                    else
                    {
                        paidAll += Constants.PaymentRason.ChangeProduct;
                    }
                }
                else
                {
                    // Otherwise this deal's period is compared with the period of the earlier row
                    // with the highest id. Equal means Renew, larger means Upgrade and smaller
                    // means Downgrade; for example 12 against 6 is Upgrade. When the product has
                    // several periods here, First takes the first pair listed.
                    int previousPeriod = previousRelIncomeProductsGroup.First(item => item.productId == productId).period;
                    var lastDeal = firstPeriodsOfPreviousScheme.OrderByDescending(item => item["id"]).ToList();
                    if (lastDeal.Any())
                    {
                        var currentPeriod = DataConvert.ToInt32(lastDeal.First()["period"]);

                        if (previousPeriod == currentPeriod)
                        {
                            paidAll += Constants.PaymentRason.Renew;
                        }
                        else if (previousPeriod > currentPeriod)
                        {
                            paidAll += Constants.PaymentRason.Upgrade;
                        }
                        else
                        {
                            paidAll += Constants.PaymentRason.Downgrade;
                        }
                    }
                }

                // The reason is written to this product's income rows of this first parcel, and to
                // its rows of other product types, which end with the last product's reason.
                foreach (var item in previousRelIncomeProducts.Where(row => DataConvert.ToInt64(row["product_id"]) == productId
                                                                            || DataConvert.ToInt32(row["PRODUCT_TYPE"], 0) != Constants.ProductType.MonthlyService))
                {
                    new RelIncomeProduct(Convert.ToInt64(item["id"]), transaction) { PaymentRason = paidAll }.Update();
                }
            }

        }

        /// <summary>
        /// Tells whether an income row's coverage still reaches past dateTime. Coverage runs from
        /// period_start_date, or deal_date when the start is MinValue, for period months (0 counts
        /// as one), plus the grace days, plus the locked days. Example: a 3-month period with 10
        /// grace days and 5 locked days is current until 3 months and 15 days after its start.
        /// </summary>
        private static bool IsEearlierIncome(DataObjectRow item, DateTime dateTime, int daysToDiscontinuePayments, DbTransaction transaction)
        {
            var intervalStart = DataConvert.ToDateTime(item["period_start_date"]) == DateTime.MinValue ? DataConvert.ToDateTime(item["deal_date"]) : DataConvert.ToDateTime(item["period_start_date"]);
            var intervalEnd = intervalStart.AddMonths((DataConvert.ToInt32(item["period"]) == 0 ? 1 : DataConvert.ToInt32(item["period"])));
            // Lock days are counted from the raw period_start_date, so a row without a start
            // counts locks from DateTime.MinValue.
            return intervalEnd.AddDays(daysToDiscontinuePayments).AddDays(GetLockDays(DataConvert.ToDateTime(item["period_start_date"]), dateTime, DataConvert.ToInt64(item["rel_pupil_scheme_id"]), transaction)) > dateTime;
        }

        /// <summary>
        /// Adds up the full length in days of the scheme's lock history rows whose initial_date
        /// lies between the two dates, inclusive. Example: a 10-day lock starting inside the window
        /// counts 10 even if it ends after dateTime2.
        /// </summary>
        private static double GetLockDays(DateTime dateTime1, DateTime dateTime2, long relPupilSchemeId, DbTransaction transaction)
        {
            var lockCount = PupilLockHistory.SelectByRelPupilScheme(relPupilSchemeId, transaction).Tables[0].Rows.Cast<DataRow>().ToList();
            var count = lockCount
                .Where(row => DataConvert.ToDateTime(row["initial_date"]) >= dateTime1 && DataConvert.ToDateTime(row["initial_date"]) <= dateTime2)
                .Select(row => DataConvert.ToDateTime(row["final_date"]) - DataConvert.ToDateTime(row["initial_date"]))
                .Sum(x => x.TotalDays);
            return count;

        }

        public static void ArchiveRepeatPayments(long personId)
        {
            var personCreditCards = PersonCreditCard.SelectByPersonId(personId);
            // Keeps reopening the card dialog until the person has a card; Cancel leaves without
            // showing any deals.
            while (!personCreditCards.Any())
            {
                using (var dlg = new DlgPersonCreditCard(DataConvert.ToInt64(personId)))
                {
                    if (dlg.ShowDialog() == DialogResult.Cancel)
                        return;
                    personCreditCards = PersonCreditCard.SelectByPersonId(personId);
                }
            }

            // Only the first card returned is used.
            var personCreditCard = personCreditCards[0];

            var dealsList = GetRepatMaturityDeals(personCreditCard, true, false);
            using (var dlg = new DlgRelPersonCreditCardDeal(dealsList, personCreditCard))
            {
                dlg.ShowDialog();
            }
        }

        internal static bool UsePaymentRepeating()
        {
            // Any exception while querying, including a failed context, makes this return false.
            try
            {
                using (var ctx = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
                {
                    var context = ctx.Context;
                    return context.PaymentMethods.Any(x => x.Repeating == true);
                }
            }
            catch
            {
            }
            return false;
        }

        
        internal static bool ArchiveReapeatingPayments()
        {
            // Returns true without charging when automatic repeat payments are off. Otherwise it
            // collects the person ids that have deals with a repeating method, PayDate before this
            // moment tomorrow and Paid equal to 2.
            if (!SingletonPattern<AppRegistry>.Instance.AutomaticRepeatPayments)
                return true;
            var personCreditCardIds = new List<long?>();
            var personList = new List<Person>();
            using (var ctx = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = ctx.Context;
                var dateTimeToday = DateTime.Now;
                var dateTimeTomorow = dateTimeToday.AddDays(1);
                personCreditCardIds =
                    (from d in context.Deals
                     join pm in context.PaymentMethods on d.PaymentMethodId equals pm.Id
                     where
                         pm.Repeating == true &&
                         d.PayDate < dateTimeTomorow &&
                         d.Paid == 2
                     group d by d.PersonId
                         into g
                         select g.Key).ToListWithRetry(3);
            }

            var errors = false;
            // Each person is charged on their first card. A person with no card or no deals is
            // skipped without counting as an error. An error is recorded for a transaction id of 0
            // or less, a null result, or a result with Status 10. The return inside the lambda
            // moves on to the next person only.
            personCreditCardIds.ForEach(personId =>
            {

                var personCreditCards = PersonCreditCard.SelectByPersonId(DataConvert.ToInt64(personId));
                if (personCreditCards.Any())
                {
                    var personCreditCard = personCreditCards[0];
                    var dealsList = GetRepatMaturityDeals(personCreditCard, false, false).Select(x => x[0] as Entities.Deal).ToList();
                    if (dealsList.Any())
                    {
                        var tefTransactionId = 0L;
                        tefTransactionId = TefService.CreateTefTransaction(dealsList, personCreditCard.Id);
                        if (tefTransactionId > 0)
                        {
                            var tefTransaction = TefService.Process("AUTO", tefTransactionId);
                            if (tefTransaction != null && tefTransaction.Status == 10)
                                errors = true;
                            if (tefTransaction == null)
                            {
                                errors = true;
                                return;
                            }
                        }
                        else
                        {
                            errors = true;
                        }
                    }
                }
            }
            );
            // UpdateRepeatingPayments runs whether or not errors occurred, before the error mail
            // is queued.
            UpdateRepeatingPayments();

            if (errors) {
                SendErrorRepeatPayments();
            }
            
            return !errors;
        }

        /// <summary>
        /// When FinancesMail is not empty, queues one error mail to it with a fixed CC and priority
        /// 100. The mail is added to the context and saved immediately in its own context.
        /// </summary>
        private static void SendErrorRepeatPayments()
        {
            using (var outerContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = outerContext.Context;

                if (SingletonPattern<AppRegistry>.Instance.FinancesMail != string.Empty)
                {
                    var sendmail = new SendMail();

                    sendmail.MailTo = SingletonPattern<AppRegistry>.Instance.FinancesMail;
                    sendmail.Subject = "Erro nas cobranças de recorrentes";
                    sendmail.Content = @"Olá,
    O Intellibody não conseguiu efetuar todas as cobranças de pagamentos recorrentes que estavam programadas para hoje ou ficaram pendentes de outros dias.
    Acesse o intellibody, entre em secretaria e no menu superior, clique em Operações -> Recorrentes.
    Utilize o consultar para selecionar somente os pagamentos que estão aguardando.
    Lá você podera tentar novamente a cobrança eletrônica e até trocar o cartão do cliente.
    Caso o queria alterar a forma de pagamento de alguma parcela recorrente, entre no cadastro do cliente, abra a aba de pagamentos dele, e baixe a respectiva parcela.

    É importante que todos os erros relacionados a recorrente sejam resolvidos para evitar as retentativas que vão continuar ocorrendo diariamente enquanto o pagamento estiver na lsita de reccorentes.";
                    sendmail.Priority = 100;
                    sendmail.MailCC = "finance@mail.example";

                    context.SendMails.Add(sendmail);
                    context.SendMails.Attach(sendmail); 
                    context.Entry(sendmail).State = System.Data.Entity.EntityState.Added;
                    context.SaveChanges();
                }
            }
        }
    }
}
