/*
 * Serializable models for product movements: a set of entries, each with a product id, a
 * description and a decimal quantity that allows fractional amounts.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.BoutiquePlugin.Models
{
    [Serializable]
    public class MovimentationsModel : ModelBase
    {
        public ProductMovimentationModel[] ProductMovimentation { get; set; }

    }

    [Serializable]
    public class ProductMovimentationModel : ModelBase
    {
        public long ProductId;
        public string ProductDescription { get; set; }
        public decimal Quantity;
    }
}
