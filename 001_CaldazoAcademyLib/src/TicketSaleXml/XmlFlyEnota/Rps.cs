/*
 * Holds identification, Status and an Emissao DateTime.
 */
using System;
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class Rps
    {
        public IdentificacaoRps IdentificacaoRps { get; set; }
        [XmlIgnore]
        public DateTime Emissao { get; set; }
        /// <summary>
        /// XmlSerializer skips Emissao and writes this yyyy-MM-dd string instead, dropping the time
        /// of day; malformed input makes the setter throw.
        /// </summary>
        [XmlElement("DataEmissao")]
        public string DataEmissao
        {
            get { return Emissao.ToString("yyyy-MM-dd"); }
            set { Emissao = DateTime.Parse(value); }
        }
        public int Status { get; set; }
    }
}
