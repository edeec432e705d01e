/*
 * Wraps a single RpsExternal, which serializes under the element name Rps.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class ListaRps
    {
        public RpsExternal Rps { get; set; }
    }
}
