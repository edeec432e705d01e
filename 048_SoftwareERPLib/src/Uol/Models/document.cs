using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    public class document
    {
        [XmlElement(Order = 1)]
        public string type { get; set; }

        [XmlElement(Order = 2)]
        public string value { get; set; }
    }
}
