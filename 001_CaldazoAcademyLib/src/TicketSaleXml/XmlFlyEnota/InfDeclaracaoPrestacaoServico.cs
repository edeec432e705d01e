/*
 * Groups one declaration's Rps, Servico, Prestador and Tomador; Id becomes an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class InfDeclaracaoPrestacaoServico
    {
        [XmlAttribute]
        public string Id { get; set; }
        public Rps Rps { get; set; }
        [XmlIgnore]
        public DateTime CompetenciaValue { get; set; }
        /// <summary>
        /// XmlSerializer skips CompetenciaValue, so this string carries the date: the getter drops
        /// the time of day, and DateTime.Parse in the setter throws on null or malformed text.
        /// </summary>
        [XmlElement("Competencia")]
        public string Competencia
        {
            get { return CompetenciaValue.ToString("yyyy-MM-dd"); }
            set { CompetenciaValue = DateTime.Parse(value); }
        }
        public Servico Servico { get; set; }
        public Prestador Prestador { get; set; }
        public Tomador Tomador { get; set; }
        public string RegimeEspecialTributacao { get; set; }
        public int OptanteSimplesNacional { get; set; }
        public int IncentivoFiscal { get; set; }
    }
}
