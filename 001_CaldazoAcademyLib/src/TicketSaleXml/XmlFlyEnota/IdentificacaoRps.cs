/*
 * Identifies an Rps through its Numero, Serie and Tipo values.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class IdentificacaoRps
    {
        public long Numero { get; set; }
        public string Serie { get; set; }
        public int Tipo { get; set; }
    }
}
