/*
 * Works out the best plan, product or payment discount for a sale described by an
 * IDiscountAnalyzable. A DiscountUtil loads every Discount and DiscountRule once when created.
 * Each public Get*Discount method keeps only discounts of one Impact (1 in GetPlanDiscount, 2 in
 * GetProductDiscount, 3 in GetPaymentDiscount) and passes them to GetDiscount. The sale's accord
 * can then replace that result when its discount is higher and it applies. GetDiscount turns each
 * rule string into key:value conditions with GetRules and checks them with the IsApproved
 * overloads. The result is always the single highest qualifying value, never a sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using System.Collections;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Carries the sale data for discount checks. AdvancePaymentDays and SchemeAgeDays always
    /// return null, so any rule alternative with an AdvancePayment or SchemeAge condition fails for
    /// an instance of this class.
    /// </summary>
    public class DiscountAnalizable : IDiscountAnalyzable
    {
        #region IDiscountAnalyzable Members

        public decimal Period { get; set; }

        public long PaymentMethodId { get; set; }

        public int FamilyMember { get; set; }

        /// <summary>
        /// Product ids of the whole sale; they are loaded as Product objects and used for the Qtd
        /// count and for Product, Category and Activity conditions.
        /// </summary>
        public System.Collections.Generic.List<long> Products { get; set; }

        /// <summary>
        /// Zero or less means no accord; above zero makes each Get*Discount load the Accord and
        /// weigh its discount against the rule-based one.
        /// </summary>
        public long AccordId { get; set; }

        public int? AdvancePaymentDays
        {
            get { return null; }
        }

        public int? SchemeAgeDays
        {
            get { return null; }
        }

        public string Gender { get; set; }

        /// <summary>
        /// Must be above zero for a Parcels condition to pass at all.
        /// </summary>
        public int Parcels { get; set; }

        #endregion
    }


    public class DiscountUtil
    {
        /// <summary>
        /// Snapshot of all discounts, filtered by Impact in each public method.
        /// </summary>
        private List<Discount> _discountList;
        /// <summary>
        /// Snapshot of all rule rows, matched to a discount by DiscountId inside GetDiscount.
        /// </summary>
        private List<DiscountRule> _discountRuleList;

        /// <summary>
        /// Private, so instances come only from Create; both lists are read once here, so an
        /// instance works on the data as it stood when it was created.
        /// </summary>
        private DiscountUtil()
        {
            _discountList = Discount.SelectAll();
            _discountRuleList = DiscountRule.SelectAll();
        }

        public static DiscountUtil Create()
        {
            return new DiscountUtil();
        }

        /// <summary>
        /// Best discount for one product of the sale. Impact-2 discounts are checked with
        /// lngProductId as the specific product, then an impact-2 accord can raise the result if
        /// its rule admits this product.
        /// </summary>
        public decimal GetProductDiscount(long lngProductId, IDiscountAnalyzable discountAnalyzable)
        {

            List<Discount> prodDiscountList = _discountList.Where(item => item.Impact == 2).ToList();
            // GetDiscount reads this list's first element as the product being priced, so the id
            // must load a product whenever there are impact-2 discounts.
            List<Product> product = Product.SelectById(new List<long> { lngProductId });
            List<Product> productList = Product.SelectById(discountAnalyzable.Products);



            decimal discount = GetDiscount(prodDiscountList, productList, discountAnalyzable, product);

            if (discountAnalyzable.AccordId > 0)
            {
                Accord accord = new Accord(discountAnalyzable.AccordId, null);
                bool approved = true;

                // An accord of any other impact never applies here; within impact 2, AccordRule
                // values other than 2 and 3 leave the accord approved.
                if (accord.Impact == 2)
                {
                    // AccordRule 2 includes: the product must equal the accord's product (when
                    // set) and belong to its product class (when set). For example, ProductId 0
                    // with ProductClassId 8 admits any product in class 8.
                    if (accord.AccordRule == 2)
                    {

                        if (accord.ProductId > 0)
                        {
                            if (accord.ProductId != lngProductId)
                            {
                                approved = false;
                            }
                        }
                        if (accord.ProductClassId > 0)
                        {

                            if (approved)
                            {
                                List<RelProductClass> list = RelProductClass.SelectByProductClass(accord.ProductClassId);
                                if (!list.Any(item => item.ProductId == lngProductId))
                                {
                                    approved = false;
                                }
                            }
                        }
                    }
                    else if (accord.AccordRule == 3)
                    {
                        // AccordRule 3 excludes: matching the accord's product, or lying in its
                        // product class, rejects the accord.
                        if (accord.ProductId > 0)
                        {
                            if (approved && accord.ProductId == lngProductId)
                            {

                                approved = false;
                            }
                        }
                        if (accord.ProductClassId > 0)
                        {

                            if (approved)
                            {
                                List<RelProductClass> list = RelProductClass.SelectByProductClass(accord.ProductClassId);

                                if (list.Any(item => item.ProductId == lngProductId))
                                {
                                    approved = false;
                                }
                            }

                        }
                    }
                }
                else
                {
                    approved = false;
                }

                // The accord replaces the rule-based discount only when it is both larger and
                // approved; the two values are never added.
                if (accord.Discount > discount)
                {
                    if (approved)
                    {
                        discount = accord.Discount;
                    }
                }
            }

            return discount;
        }

        /// <summary>
        /// The same highest-value scheme for impact-1 discounts over the whole sale; an impact-1
        /// accord applies with no product check.
        /// </summary>
        public decimal GetPlanDiscount(IDiscountAnalyzable discountAnalyzable)
        {

            List<Discount> planDiscountList = _discountList.Where(item => item.Impact == 1).ToList();
            List<Product> productList = Product.SelectById(discountAnalyzable.Products);


            decimal discount = GetDiscount(planDiscountList, productList, discountAnalyzable);

            if (discountAnalyzable.AccordId > 0)
            {
                Accord accord = new Accord(discountAnalyzable.AccordId, null);

                if (accord.Impact == 1)
                {
                    if (accord.Discount > discount)
                    {
                        discount = accord.Discount;
                    }
                }
            }


            return discount;

        }

        /// <summary>
        /// The same scheme for impact-3 discounts; an impact-3 accord applies with no product
        /// check.
        /// </summary>
        public decimal GetPaymentDiscount(IDiscountAnalyzable discountAnalyzable)
        {
            List<Discount> payDiscountList = _discountList.Where(item => item.Impact == 3).ToList();
            List<Product> productList = Product.SelectById(discountAnalyzable.Products);

            decimal discount = GetDiscount(payDiscountList, productList, discountAnalyzable);

            if (discountAnalyzable.AccordId > 0)
            {
                Accord accord = new Accord(discountAnalyzable.AccordId, null);

                if (accord.Impact == 3)
                {
                    if (accord.Discount > discount)
                    {
                        discount = accord.Discount;
                    }
                }
            }

            return discount;
        }


        /// <summary>
        /// Returns the largest DiscountValue among discounts whose rules pass, or 0 when none
        /// passes. A discount's DiscountRule rows must all pass. Each row's RuleString holds
        /// '|'-separated alternatives, of which one must pass. Each alternative is a ';' list of
        /// key:value conditions that must all pass. A discount with no rule rows passes.
        /// </summary>
        private decimal GetDiscount(List<Discount> discountList, List<Product> productList, IDiscountAnalyzable discountAnalyzable, List<Product> specificProductList = null)
        {
            decimal lngDiscount = 0;
            List<Product> currentProdList = productList;



            foreach (Discount discount in discountList)
            {
                // With a specific product, discounts bound to another product are skipped. Unbound
                // discounts test Product, Category and Activity conditions against that product
                // alone, while discounts bound to it test all of the sale's products.
                if (specificProductList != null)
                {
                    if (discount.ProductId > 0 && discount.ProductId != specificProductList[0].Id)
                    {
                        continue;
                    }

                    if (discount.ProductId <= 0)
                        currentProdList = specificProductList;
                    else
                        currentProdList = productList;
                }
                else
                {
                    currentProdList = productList;
                }


                bool approved = true;

                List<DiscountRule> discountRuleList = _discountRuleList.Where(item => item.DiscountId == discount.Id).ToList();
                Hashtable Rules;
                foreach (DiscountRule discountRule in discountRuleList)
                {
                    string[] strRuleList = discountRule.RuleString.Split('|');
                    foreach (string rule in strRuleList)
                    {
                        // Each alternative starts approved, so an empty alternative, or one with
                        // only unrecognised keys, passes.
                        approved = true;
                        Rules = GetRules(rule);
                    
                        foreach (string key in Rules.Keys)
                        {
                            switch (key)
                            {
                                case "Period":
                                    // Period is decimal, so this takes the decimal overload; for
                                    // example "5,3" passes for a period of 3 or more.
                                    approved = IsApproved(Rules[key].ToString(), discountAnalyzable.Period);
                                    break;
                                case "Parcels":
                                    if (discountAnalyzable.Parcels > 0)
                                    {
                                        // The int goes to the long overload; a bare "6" passes for
                                        // 6 or more parcels.
                                        approved = IsApproved(Rules[key].ToString(), discountAnalyzable.Parcels);
                                    }
                                    else
                                    {
                                        approved = false;
                                    }
                                    break;
                                case "AdvancePayment":

                                    if (discountAnalyzable.AdvancePaymentDays != null)
                                    {
                                        approved = IsApproved(Rules[key].ToString(),
                                            discountAnalyzable.AdvancePaymentDays.GetValueOrDefault());
                                    }
                                    else
                                    {
                                        approved = false;
                                    }   
                                    break;
                                case "SchemeAge":
                                    if(discountAnalyzable.SchemeAgeDays != null)
                                    {
                                        approved = IsApproved(Rules[key].ToString(),
                                            discountAnalyzable.SchemeAgeDays.GetValueOrDefault());
                                    }
                                    else
                                    {
                                        approved = false;
                                    }
                                    break;
                                case "Qtd":
                                    // Qtd counts every product of the sale, not the narrowed
                                    // currentProdList; "Qtd:2" needs at least two.
                                    if (productList.Count < Convert.ToInt32(Rules[key]))
                                        approved = false;
                                    break;

                                case "PaymentMethod":
                                    if (discountAnalyzable.PaymentMethodId != Convert.ToInt32(Rules[key]))
                                        approved = false;
                                    break;
                                case "FamilyMember":
                                    // FamilyMember is a minimum: "FamilyMember:2" fails for 0 or
                                    // 1.
                                    if (discountAnalyzable.FamilyMember < Convert.ToInt32(Rules[key]))
                                        approved = false;
                                    break;
                                case "Gender":
                                    if (discountAnalyzable.Gender != Rules[key].ToString())
                                        approved = false;
                                    break;
                                case "Product":
                                    // Product, Category and Activity use the list overload: count
                                    // the matching ids in currentProdList and compare that count
                                    // with a bound.
                                    approved = IsApproved(Rules[key].ToString(), currentProdList.Select(x => x.Id).ToList());
                                    break;
                                case "Category":
                                    approved = IsApproved(Rules[key].ToString(), currentProdList.Select(x => x.CategoryId).ToList());
                                    break;
                                case "Activity":
                                    approved = IsApproved(Rules[key].ToString(), currentProdList.Select(x => x.ActivityId).ToList());
                                    break;
                                case "Accord":
                                    // The sale's accord id is checked as a one-element list, so
                                    // "5,5,1" passes only for accord 5.
                                    approved = IsApproved(Rules[key].ToString(), new List<long> { discountAnalyzable.AccordId });
                                    break;
                            }

                            // Stops at the first failing condition of this alternative.
                            if (!approved)
                                break;
                        }

                        // The first passing alternative satisfies the rule row, and the remaining
                        // ones are not read.
                        if (approved)
                            break;

                    }

                    // A rule row with no passing alternative rejects the whole discount.
                    if (!approved)
                        break;
                }

                // Keeps the maximum. For example, passing discounts of 5 and 10 give 10.
                if (approved && discount.DiscountValue > lngDiscount)
                    lngDiscount = discount.DiscountValue;

            }

            return lngDiscount;

        }

        /// <summary>
        /// The rule is "value,type,bound". It counts the parameters equal to value, or any positive
        /// parameter when value is 0. Type 4 needs count &lt;= bound, type 5 needs count &gt;=
        /// bound, and other types fail. "12,5,1" with ids [12,7] counts 1 and passes; "0,4,2" with
        /// [3,5,9] counts 3 and fails.
        /// </summary>
        private bool IsApproved(string strRule, List<long> parameters)
        {
            string[] ruleParts = strRule.Split(',');
            long lngParam = Convert.ToInt64(ruleParts[0]);
            int type = Convert.ToInt32(ruleParts[1]);
            int quantity = Convert.ToInt32(ruleParts[2]);


            if (type == 4)
            {
                if (parameters.Where(x => x == lngParam || (lngParam == 0 && x > 0)).Count() <= quantity)
                    return true;
            }
            else if (type == 5)
            {
                if (parameters.Where(x => x == lngParam || (lngParam == 0 && x > 0)).Count() >= quantity)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Decimal variant of the counting check; the value is parsed by DataConvert.ToDecimal
        /// after each '.' becomes ','.
        /// </summary>
        private bool IsApproved(string strRule, List<decimal> parameters)
        {
            string[] ruleParts = strRule.Split(',');
            decimal lngParam = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(ruleParts[0].Replace(".", ","), (decimal)0, Int32.MaxValue);
            int type = Convert.ToInt32(ruleParts[1]);
            int quantity = Convert.ToInt32(ruleParts[2]);


            if (type == 4)
            {
                if (parameters.Where(x => x == lngParam || (lngParam == 0 && x > 0)).Count() <= quantity)
                    return true;
            }
            else if (type == 5)
            {
                if (parameters.Where(x => x == lngParam || (lngParam == 0 && x > 0)).Count() >= quantity)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A rule without a comma is a minimum: "3" passes for 3 or more. Otherwise it reads
        /// "type,value", type first, unlike the list overloads. Type 4 means &lt;=, 5 means &gt;=,
        /// 7 means ==, 6 means !=, and other types fail. "7,2" passes only for 2.
        /// </summary>
        private bool IsApproved(string strRule, long parameter)
        {
            string[] ruleParts = strRule.Split(',');
            if (ruleParts.Length < 2)
            {
                if (parameter < Convert.ToInt32(strRule))
                    return false;
                else
                    return true;
            }

            long lngParam = Convert.ToInt64(ruleParts[1]);
            int type = Convert.ToInt32(ruleParts[0]);


            if (type == 4)
            {
                if (parameter <= lngParam)
                    return true;
            }
            else if (type == 5)
            {
                if (parameter >= lngParam)
                    return true;
            }
            else if (type == 7)
            {
                if (parameter == lngParam)
                    return true;
            }
            else if (type == 6)
            {
                if (parameter != lngParam)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Decimal variant of the single-value check; the value after the comma is parsed with '.'
        /// turned into ','.
        /// </summary>
        private bool IsApproved(string strRule, decimal parameter)
        {
            string[] ruleParts = strRule.Split(',');
            if (ruleParts.Length < 2)
            {
                if (parameter < Convert.ToInt32(strRule))
                    return false;
                else
                    return true;
            }

            decimal lngParam = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(ruleParts[1].Replace(".", ","), (decimal)0, Int32.MaxValue);
            int type = Convert.ToInt32(ruleParts[0]);


            if (type == 4)
            {
                if (parameter <= lngParam)
                    return true;
            }
            else if (type == 5)
            {
                if (parameter >= lngParam)
                    return true;
            }
            else if (type == 7)
            {
                if (parameter == lngParam)
                    return true;
            }
            else if (type == 6)
            {
                if (parameter != lngParam)
                    return true;
            }


            return false;
        }

        /// <summary>
        /// Splits "key:value;key:value" into a Hashtable and skips empty pieces, such as one left
        /// by a trailing ';'. "Period:5,3;Qtd:2" gives Period to "5,3" and Qtd to "2". A repeated
        /// key makes Hashtable.Add throw ArgumentException, and a piece without ':' throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static Hashtable GetRules(string rule)
        {
            Hashtable dictionary = new Hashtable();
            List<string> itens = rule.Split(';').ToList();
            itens.ForEach(x =>
            {
                if (x == string.Empty)
                    return;

                var keyvalue = x.Split(':');

                dictionary.Add(keyvalue[0], keyvalue[1]);

            });
            return dictionary;
        }



    }
}
