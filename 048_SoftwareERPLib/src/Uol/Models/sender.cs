using System.Collections.Generic;

namespace SoftwareERP.Lib.Uol.Models
{
    public class sender
    {
        public sender()
        {
            this.phone = new phone();
        }

        public List<document> documents = new List<document>();

        public string hash { get; set; }

        public string ip { get; set; }

        public string bornDate { get; set; }

        public phone phone { get; set; }

        public string email { get; set; }

        public string name { get; set; }
    }
}
