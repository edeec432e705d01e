using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    public class installment
    {
        [XmlElement(Order = 1)]
        public int quantity { get; set; }

        [XmlElement(Order = 2)]
        public int noInterestInstallmentQuantity { get; set; }

        [XmlElement(Order = 3)]
        public decimal value { get; set; }
    }
}
