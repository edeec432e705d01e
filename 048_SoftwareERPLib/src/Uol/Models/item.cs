using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    /// <summary>
    /// One product line of the PagSeguro payment.
    /// </summary>
    public class item
    {
        [XmlElement(Order = 1)]
        public string id { get; set; }

        [XmlElement(Order = 2)]
        public string description { get; set; }

        [XmlElement(Order = 3)]
        public int quantity { get; set; }

        [XmlElement(Order = 4)]
        public decimal amount { get; set; }
    }
}
