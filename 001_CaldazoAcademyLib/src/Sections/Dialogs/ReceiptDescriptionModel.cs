/*
 * Describes the content of a receipt: header lines, products, discounts, parcels, and separate top
 * and bottom sections. Each constructor creates its own lists and nested models, so a caller can
 * add items straight away without null checks.
 */
using System.Collections.Generic;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class ReceiptDescriptionModel
    {
        public ReceiptDescriptionModel()
        {
            HeaderLines = new List<string>();
            Products = new List<ReceiptProduct>();
            Discounts = new List<ReceiptDiscount>();
            Top = new ReceiptDescriptionTopModel();
            Bottom = new ReceiptDescriptionBottomModel();
            // This Parcels list is a separate instance from Bottom.Parcels; adding to one leaves
            // the other unchanged.
            Parcels = new List<ParcelReceipt>();
        }

        public List<string> HeaderLines { get; set; }
        public List<ReceiptProduct> Products { get; set; }
        public List<ReceiptDiscount> Discounts { get; set; }
        public List<ParcelReceipt> Parcels { get; set; }

        public ReceiptDescriptionTopModel Top { get; set; }
        public ReceiptDescriptionBottomModel Bottom { get; set; }

    }
    public class ReceiptDescriptionBottomModel
    {
        public ReceiptDescriptionBottomModel()
        {
            Parcels = new List<ParcelReceipt>();
        }
        public List<ParcelReceipt> Parcels { get; set; }
    }
    public class ReceiptDescriptionTopModel
    {
        public ReceiptDescriptionTopModel()
        {
            Lines = new List<string>();
        }
        public List<string> Lines { get; set; }
    }
    public class ParcelReceipt
    {
        public string Description { get; set; }
        public decimal Value { get; set; }
    }

    public class ReceiptDiscount
    {
        public string Description { get; set; }
        /// <summary>
        /// Unlike ParcelReceipt and ReceiptProduct, the discount value is held as text rather than
        /// as a decimal.
        /// </summary>
        public string Value { get; set; }
    }

    public class ReceiptProduct
    {
        public string Description { get; set; }
        public decimal Value { get; set; }
        public bool Monthly { get; set; }
        /// <summary>
        /// Quantity is a decimal, so fractional amounts can be stored.
        /// </summary>
        public decimal Quantity { get; set; }
    }
}
