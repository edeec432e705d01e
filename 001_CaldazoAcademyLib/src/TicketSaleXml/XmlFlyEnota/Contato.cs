/*
 * Carries contact telephone and email strings, as used by Tomador.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class Contato
    {
        public string Telefone { get; set; }
        public string Email { get; set; }
    }
}
