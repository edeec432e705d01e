/*
 * Defines XML-serializable classes for card transaction messages: request types for a transaction,
 * a query and a capture, a transacao type, and the nested blocks they share. XmlType and
 * XmlElement give the hyphenated element names, and XmlAttribute writes id and versao as
 * attributes. Properties without an attribute keep their own name as the element name. The
 * constructors create the nested blocks each message holds, so a new object serializes with those
 * elements present even before they are filled.
 */
using System;

using System.Xml.Serialization;

namespace SoftwareERP.Lib.EcommerceCielo
{
    [Serializable]
    [XmlType("autorizacao")]
    public class Autorizacao
    {
        public Autorizacao() { }
        public string codigo { get; set; }
        public string mensagem { get; set; }
        public string lr { get; set; }
    }

    [Serializable]
    [XmlType("dados-portador")]
    public class DadosPortador
    {
        public DadosPortador() { }
        public string numero { get; set; }
        public string validade { get; set; }
        public string indicador { get; set; }
        /// <summary>
        /// The rename is needed because a C# identifier cannot hold a hyphen. Every XmlElement name
        /// in this file has the same reason.
        /// </summary>
        [XmlElement("codigo-seguranca")]
        public string codigo_seguranca { get; set; }
        public string token { get; set; }

    }

    [Serializable]
    [XmlType("dados-ec")]
    public class DadosEc
    {
        public DadosEc() { }
        public string numero { get; set; }
        public string chave { get; set; }
    }

    [Serializable]
    [XmlType("dados-pedido")]
    public class DadosPedido
    {
        public DadosPedido() { }
        public string numero { get; set; }
        /// <summary>
        /// The amount is held as text, so the caller sets the exact characters sent and no number
        /// formatting happens here.
        /// </summary>
        public string valor { get; set; }
        public string moeda { get; set; }
        [XmlElement("data-hora")]
        public DateTime DataHora { get; set; }
        public string descricao { get; set; }
        public string idioma { get; set; }
    }

    [Serializable]
    [XmlType("erro")]
    public class Erro
    {
        public Erro() { }
        public string codigo { get; set; }
        public string mensagem { get; set; }
    }

    /// <summary>
    /// This class has no XmlType. Where it appears as a member, the forma-pagamento element name
    /// comes from the XmlElement on that property.
    /// </summary>
    [Serializable]
    public class FormaPagamento
    {
        public FormaPagamento() { }
        public string bandeira { get; set; }
        public string produto { get; set; }
        /// <summary>
        /// Because this is an int, an unset count serializes as 0.
        /// </summary>
        public int parcelas { get; set; }
    }

    [Serializable]
    [XmlType("requisicao-captura")]
    public class RequisicaoCaptura
    {
        public RequisicaoCaptura()
        {
            DadosEc = new DadosEc();
        }
        [XmlAttribute]
        public string id { get; set; }
        [XmlAttribute]
        public string versao { get; set; }
        public string tid { get; set; }
        [XmlElement("dados-ec")]
        public DadosEc DadosEc { get; set; }
    }

    [Serializable]
    [XmlType("requisicao-consulta")]
    public class RequisicaoConsulta
    {
        public RequisicaoConsulta()
        {
            DadosEc = new DadosEc();
        }
        [XmlAttribute]
        public string id { get; set; }
        [XmlAttribute]
        public string versao { get; set; }
        public string tid { get; set; }
        [XmlElement("dados-ec")]
        public DadosEc DadosEc { get; set; }
    }

    [Serializable]
    [XmlType("requisicao-transacao")]
    public class RequisicaoTransacao
    {

        public RequisicaoTransacao()
        {
            // DadosPortador is not created here, so it stays null and XmlSerializer leaves that
            // element out until a caller sets it.
            DadosEc = new DadosEc();
            DadosPedido = new DadosPedido();
            FormaPagamento = new FormaPagamento();
        }
        [XmlAttribute]
        public string id { get; set; }
        [XmlAttribute]
        public string versao { get; set; }
        public string tid { get; set; }
        [XmlElement("dados-ec")]
        public DadosEc DadosEc { get; set; }
        [XmlElement("dados-portador")]
        public DadosPortador DadosPortador { get; set; }
        [XmlElement("dados-pedido")]
        public DadosPedido DadosPedido { get; set; }
        [XmlElement("forma-pagamento")]
        public FormaPagamento FormaPagamento { get; set; }
        [XmlElement("url-retorno")]
        public string UrlRetorno { get; set; }
        /// <summary>
        /// Value types are always written: autorizar writes 0 and capturar writes false unless they
        /// are set.
        /// </summary>
        public int autorizar { get; set; }
        public bool capturar { get; set; }
    }

    [Serializable]
    [XmlType("transacao")]
    public class Transacao
    {
        /// <summary>
        /// This type matches the transaction request in id, versao, tid, dados-pedido and
        /// forma-pagamento. It adds autorizacao, status and url-autenticacao, and has no dados-ec
        /// or dados-portador.
        /// </summary>
        public Transacao()
        {
            DadosPedido = new DadosPedido();
            FormaPagamento = new FormaPagamento();
            Autorizacao = new Autorizacao();
        }
        [XmlAttribute]
        public string id { get; set; }
        [XmlAttribute]
        public string versao { get; set; }
        public string tid { get; set; }
        [XmlElement("dados-pedido")]
        public DadosPedido DadosPedido { get; set; }
        [XmlElement("forma-pagamento")]
        public FormaPagamento FormaPagamento { get; set; }
        [XmlElement("autorizacao")]
        public Autorizacao Autorizacao { get; set; }
        public int status { get; set; }
        [XmlElement("url-autenticacao")]
        public string UrlAutenticacao { get; set; }
    }
}
