using System.Collections.Generic;

namespace SoftwareERP.Lib.Uol.Models
{
    public class creditCard
    {
        public string token { get; set; }

        public installment installment = new installment();

        public holder holder = new holder();

        public address address = new address();
    }

    public class holder
    {
        public string name { get; set; }

        public string birthDate { get; set; }

        public List<document> documents = new List<document>();

        public phone phone = new phone();
    }
}
