/*
 * Lists products together with the name of their activity as flat ProductModel rows. GetProducts
 * gets a context from the AllThingsManager singleton and runs a left outer join of Products to
 * Activities. It then materializes the list with the retry extension before the using block
 * disposes the context.
 */
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class ProductQueries
    {
        public static IEnumerable<ProductModel> GetProducts()
        {
            using (Util.IntelliContext ctx = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities model = ctx.Context;

                // The join into group_act followed by DefaultIfEmpty makes a left join: a product
                // whose ActivityId is null or matches no activity is still returned, with act
                // taken as null.
                var result = from prod in model.Products
                             join act2 in model.Activities on prod.ActivityId equals act2.Id into group_act
                             from act in group_act.DefaultIfEmpty()
                             select new ProductModel
                             {
                                 // The product fields are copied straight from prod, so they are
                                 // filled even when act is null.
                                 Description = prod.Description,
                                 ActivityName = act.Name,
                                 ActivityId = prod.ActivityId,
                                 Id = prod.Id,
                                 ProductType = prod.ProductType
                             };

                // The list must be built here, inside the using block, since the query is deferred
                // and ctx is disposed on return.
                return result.ToListWithRetry();
            }
        }
    }

    /// <summary>
    /// Flat row filled by GetProducts; ActivityId and ProductType are nullable and copied as they
    /// are from the product.
    /// </summary>
    public class ProductModel
    {
        //
        // Summary:
        //     Descrição do produto.
        public string Description { get; set; }
        //
        // Summary:
        //     Nome da atividade à qual o produto está relacionado.
        public string ActivityName { get; set; }
        //
        // Summary:
        //     Código da atividade à qual o produto está relacionado.
        public long? ActivityId { get; set; }
        //
        // Summary:
        //     Código do registro.
        public long Id { get; set; }
        public int? ProductType { get; set; }
    }
}
