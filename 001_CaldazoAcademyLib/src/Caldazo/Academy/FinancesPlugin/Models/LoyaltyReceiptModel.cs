/*
 * Serializable data carriers for a loyalty receipt: the receipt holds an array of operations, each
 * naming an award id, a quantity, credits and a description.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.FinancesPlugin.Models
{
    [Serializable]
    public class LoyaltyOperationModel : ModelBase
    {
        public long LoyaltyAwardId { get;  set; }
        public short Quantity { get; set; }
        public short Credits { get; set; }
        public string Description { get; set; }
    }

    [Serializable]
    public class LoyaltyReceiptModel : ModelBase
    {
        public LoyaltyOperationModel[] LoyaltyOperations { get; set; }
    }
}
