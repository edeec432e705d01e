/*
 * Combines IdentificacaoTomador, RazaoSocial and Contato; the EnderecoCompleto is written as an
 * Endereco element.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class Tomador
    {
        public IdentificacaoTomador IdentificacaoTomador { get; set; }
        public string RazaoSocial { get; set; }
        public EnderecoCompleto Endereco { get; set; }
        public Contato Contato { get; set; }
    }
}
