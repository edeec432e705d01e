/*
 * Root object wrapping one LoteRps; xmlns is written as an attribute.
 */
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class EnviarLoteRpsEnvio
    {
        public LoteRps LoteRps { get; set; }
        [XmlAttribute]
        public string xmlns { get; set; }
    }
}
