using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    public class shipping
    {
        public shipping()
        {
            this.address = new address();
        }

        [XmlElement(Order = 1)]
        public address address { get; set; }

        [XmlElement(Order = 2)]
        public string type { get; set;}

        [XmlElement(Order = 3)]
        public string cost { get; set; }

        [XmlElement(Order = 4)]
        public string addressRequired { get; set; }
    }
}
