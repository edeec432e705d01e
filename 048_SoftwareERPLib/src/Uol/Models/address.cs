using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    public class address
    {
        [XmlElement(Order = 1)]
        public string street { get; set; }

        [XmlElement(Order = 2)]
        public string number { get; set; }

        [XmlElement(Order = 3)]
        public string complement { get; set; }

        [XmlElement(Order = 4)]
        public string district { get; set; }

        [XmlElement(Order = 5)]
        public string city { get; set; }

        [XmlElement(Order = 6)]
        public string state { get; set; }

        [XmlElement(Order = 7)]
        public string country { get; set; }

        [XmlElement(Order = 8)]
        public string postalCode { get; set; }
    }
}
