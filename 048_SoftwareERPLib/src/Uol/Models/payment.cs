using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoftwareERP.Lib.Uol.Models
{
    public class payment
    {
        public string mode { get; set; }
        public string currency { get; set; }
        public string notificationURL { get; set; }
        public string reference { get; set; }
        public string receiverEmail { get; set; }
        public decimal extraAmount { get; set; }
        public string method { get; set; }

        public string promoCode { get; set; }

        
        public sender sender = new sender(); 

        public List<item> items = new List<item>();

        public shipping shipping = new shipping();

        [XmlIgnore]
        public creditCard creditCard = new creditCard();

        public bank bank = new bank();
        
        public dynamicPaymentMethodMessage dynamicPaymentMethodMessage = new dynamicPaymentMethodMessage();
    }

    public class dynamicPaymentMethodMessage
    {
        public string creditCard { get; set; }
        public string boleto { get; set; }
    }
}
