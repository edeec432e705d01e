/*
 * Describes one batch of RpsExternal entries; Id and versao serialize as XML attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class LoteRps
    {
        public long NumeroLote { get; set; }
        public CpfCnpj CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
        /// <summary>
        /// QuantidadeRps is set on its own; nothing here keeps it equal to ListaRps.Count.
        /// </summary>
        public int QuantidadeRps { get; set; }
        public List<RpsExternal> ListaRps { get; set; }
        [XmlAttribute]
        public string Id { get; set; }
        [XmlAttribute]
        public string versao { get; set; }
    }
}
