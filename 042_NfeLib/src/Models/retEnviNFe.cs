/*
 * Maps the reply to an invoice submission. Top-level status fields are followed by infRec, whose
 * nRec and tMed are kept as strings.
 */
using NfeLib.Models.NfeXml;
using System;
using System.Xml.Serialization;

namespace NfeLib.Models
{
    public class retEnviNFe
    {
        public string tpAmb { get; set; }
        public string verAplic { get; set; }
        public int cStat { get; set; }
        public string cUF { get; set; }

        public DateTime dhRecbto { get; set; }

        public InfRec infRec { get; set; }
    }

    public class InfRec
    {
        public string nRec { get; set; }
        public string tMed { get; set; }
    }
}
