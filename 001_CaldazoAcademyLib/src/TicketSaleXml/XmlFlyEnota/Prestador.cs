/*
 * Pairs a CpfCnpj object with an InscricaoMunicipal registration string.
 */
namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class Prestador
    {
        public CpfCnpj CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
    }
}
