using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    public class phone
    {
        [XmlElement(Order = 1)]
        public string areaCode { get; set; }
        
        [XmlElement(Order = 2)]
        public string number { get; set; }
    }
}
