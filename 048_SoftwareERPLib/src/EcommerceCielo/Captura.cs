using System;
using System.Xml.Serialization;

namespace SoftwareERP.Lib.EcommerceCielo
{
    [Serializable]
    [XmlType("captura")]
    public class Captura
    {
        public string codigo { get; set; }
        public string mensagem { get; set; }
    }
}
