/*
 * Describes a service through its Valores amounts, IssRetido and ItemListaServico strings,
 * Discriminacao text and municipal codes stored as long integers.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class Servico
    {
        public Valores Valores { get; set; }
        public string IssRetido { get; set; }
        public string ItemListaServico { get; set; }
        public long CodigoTributacaoMunicipio { get; set; }
        public string Discriminacao { get; set; }
        public long CodigoMunicipio { get; set; }
        public int ExigibilidadeISS { get; set; }
        public long MunicipioIncidencia { get; set; }
    }
}
