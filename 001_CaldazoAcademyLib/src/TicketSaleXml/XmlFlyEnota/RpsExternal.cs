/*
 * Wraps one InfDeclaracaoPrestacaoServico; LoteRps lists these as its entries.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class RpsExternal
    {
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; }
    }
}
