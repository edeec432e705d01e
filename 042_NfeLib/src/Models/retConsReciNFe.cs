/*
 * Maps the reply to a receipt consultation. Its status fields sit at the top level, and a single
 * protNFe holds the infProt result. That infProt carries chNFe, nProt, digVal, cStat and xMotivo
 * for one invoice.
 */
using NfeLib.Models.NfeXml;
using System;
using System.Xml.Serialization;

namespace NfeLib.Models
{
    public class retConsReciNFe
    {
        public string tpAmb { get; set; }
        public string verAplic { get; set; }
        public string nRec { get; set; }
        public int cStat { get; set; }
        public string xMotivo { get; set; }
        public string cUF { get; set; }

        public DateTime dhRecbto { get; set; }

        /// <summary>
        /// This ProtNFe resolves to the class declared below in NfeLib.Models, not the NfeXml one.
        /// C# finds a type in the enclosing namespace before looking through using directives.
        /// </summary>
        public ProtNFe protNFe { get; set; }
    }

    public class ProtNFe
    {
        public InfProt infProt { get; set; }
    }

    public class InfProt
    {
        public string tpAmb { get; set; }
        public string verAplic { get; set; }
        public string chNFe { get; set; }

        public DateTime dhRecbto { get; set; }

        public string nProt { get; set; }
        public string digVal { get; set; }
        public int cStat { get; set; }
        public string xMotivo { get; set; }
    }
}
