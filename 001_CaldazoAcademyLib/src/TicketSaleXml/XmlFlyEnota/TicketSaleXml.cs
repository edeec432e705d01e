/*
 * Defines shared value types for the XmlFlyEnota classes: IdentificacaoTomador, EnderecoCompleto,
 * CpfCnpj and Valores, all serialized as child elements by default.
 */
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota
{
    public class IdentificacaoTomador
    {
        public CpfCnpj CpfCnpj { get; set; }
    }

    public class EnderecoCompleto
    {
        public string Endereco { get; set; }
        public int? Numero { get; set; }
        /// <summary>
        /// XmlSerializer calls ShouldSerializeNumero, so a null Numero omits the element instead of
        /// writing an xsi:nil element.
        /// </summary>
        public bool ShouldSerializeNumero() { return Numero != null; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public long CodigoMunicipio { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
    }

    public class CpfCnpj
    {
        public string Cpf { get; set; }
        public string Cnpj { get; set; }
    }

    /// <summary>
    /// All amounts are non-nullable decimals with no ShouldSerialize methods, so each is always
    /// written, even when zero.
    /// </summary>
    public class Valores
    {
        public decimal ValorServicos { get; set; }
        public decimal ValorDeducoes { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorIss { get; set; }
        public decimal ValorCsll { get; set; }
        public decimal OutrasRetencoes { get; set; }
        public decimal DescontoIncondicionado { get; set; }
        public decimal DescontoCondicionado { get; set; }
        public decimal Aliquota { get; set; }
    }
}
