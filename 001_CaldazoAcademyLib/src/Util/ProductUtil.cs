/*
 * Product helpers. JoinDuplications merges products that share a description. The taxable-type
 * pair defines the three product types treated as taxable. VerifyAndReturnProducts posts negated
 * quantities of a deal's simple products within the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.Lib.Util
{
    public class ProductUtil
    {
        public static void JoinDuplications()
        {
            
            // Every description is trimmed and saved first, so the duplicate search below works on
            // trimmed descriptions.
            foreach (Product p in Product.SelectAll())
            {
                p.Description = p.Description.Trim();
                p.Update();
            }

            List<Product> productList;
            foreach (DataRow row in Product.SelectDuplicates().Tables[0].Rows)
            {
                long mainProductId = 0;

                productList = Product.SelectByDescription(row["description"].ToString());
               
                // The first product returned is kept, and the others are merged into it before
                // they are deleted; the list must not be empty.
                mainProductId = productList[0].Id;

                foreach (Product product in productList.Where(x => x.Id != mainProductId))
                {
                    Product.Union(mainProductId, product.Id);
                    product.Delete();
                }

            }

        }

        /// <summary>
        /// Must name the same three types that GetTaxableProductTypes returns.
        /// </summary>
        internal static bool IsTaxableProductType(int productType)
        {
            if (productType == Constants.ProductType.EventualService)
                return true;

            if (productType == Constants.ProductType.MonthlyService)
                return true;

            if (productType == Constants.ProductType.Impost)
                return true;

            return false;
        }

        public static int[] GetTaxableProductTypes()
        {
            return new int[]{Constants.ProductType.EventualService, Constants.ProductType.MonthlyService, Constants.ProductType.Impost};
        }



        /// <summary>
        /// Posts the negated quantity of each Exclusive history entry of the deal, using the given
        /// transaction and the last authenticated employee. When every parcel in the deal's parcel
        /// group is canceled, the Prorated entries recorded on the first parcel are negated too.
        /// With no parcels, TrueForAll returns true, so that step runs as well.
        /// </summary>
        public static void VerifyAndReturnProducts(long dealId, IDbTransaction transaction)
        {
            Deal currentDeal = new Deal(dealId, null);
            List<Deal> parcels = Deal.GetParcels(currentDeal.FirstParcelId);

            int paidCanceled = Constants.PayStatus.Canceled;
                        
            
            List<ProductHistory> productHistory = ProductHistory.SelectByDealIdAndExclusiveStatus(currentDeal.Id, EnumExclusiveDeal.Exclusive.To<int>());

            foreach(ProductHistory item in productHistory)
            {
                Product product = new Product(item.ProductId, null);
                // Only simple products have their quantity adjusted; other product types are
                // skipped.
                if (product.ProductType == Constants.ProductType.SimpleProduct)
                {
                    Product.AddQuantity(item.ProductId, -1 * item.Quantity, 0, SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId, transaction, -1, EnumExclusiveDeal.NotApplicable);
                }                
            }

            if (parcels.TrueForAll(d => d.Paid.To<int>() == paidCanceled))
            {
                productHistory = ProductHistory.SelectByDealIdAndExclusiveStatus(currentDeal.FirstParcelId, EnumExclusiveDeal.Prorated.To<int>());

                foreach (ProductHistory item in productHistory)
                {
                    Product product = new Product(item.ProductId, null);
                    if (product.ProductType == Constants.ProductType.SimpleProduct)
                    {
                        Product.AddQuantity(item.ProductId, -1 * item.Quantity, 0, SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId, transaction, -1, EnumExclusiveDeal.NotApplicable);
                    }
                   
                }
            }

        }




    }
}
