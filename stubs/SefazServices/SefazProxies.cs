// A plain stand-in for the SEFAZ NF-e web-service proxies of 042 NfeLib (the ASMX "Web References"
// of Paraná and the WCF "Service References" of SVRS), because the generated proxy classes are not
// in the repository and the services are outside servers that no run or test may reach. Each class
// keeps the members NfeService uses; every service call throws SefazUnavailableException, which
// NfeService turns into its error text. Nothing is sent anywhere.
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace NfeLib
{
    public class SefazUnavailableException : NotSupportedException
    {
        public SefazUnavailableException(string service)
            : base("O serviço da SEFAZ '" + service + "' não está disponível (substituto local).")
        {
        }
    }

    /// <summary>
    /// The shape shared by the ASMX proxies: address, client certificates and the header value.
    /// </summary>
    public abstract class SefazAsmxProxy<THeader>
    {
        public string Url { get; set; }

        public X509CertificateCollection ClientCertificates { get; } = new X509CertificateCollection();

        public THeader nfeCabecMsgValue;

        protected XmlNode Call(string operation)
        {
            throw new SefazUnavailableException(GetType().Name + "." + operation);
        }
    }

    /// <summary>
    /// The shape shared by the WCF clients: binding, address and client credentials.
    /// </summary>
    public abstract class SefazWcfClient
    {
        protected SefazWcfClient(Binding binding, EndpointAddress remoteAddress)
        {
            Binding = binding;
            RemoteAddress = remoteAddress;
        }

        public Binding Binding { get; private set; }

        public EndpointAddress RemoteAddress { get; private set; }

        public ClientCredentials ClientCredentials { get; } = new ClientCredentials();

        protected XmlNode Call(string operation)
        {
            throw new SefazUnavailableException(GetType().Name + "." + operation);
        }
    }
}

namespace NfeLib.Web_References.br.gov.pr.fazenda.nfe.Autorizacao
{
    public class nfeCabecMsg
    {
        public string cUF { get; set; }
        public string versaoDados { get; set; }
    }

    public class NfeAutorizacao3 : SefazAsmxProxy<nfeCabecMsg>
    {
        public XmlNode nfeAutorizacaoLote(XmlNode nfeDadosMsg)
        {
            return Call("nfeAutorizacaoLote");
        }
    }
}

namespace NfeLib.Web_References.br.gov.pr.fazenda.nfe.RetAutorizacao
{
    public class nfeCabecMsg
    {
        public string cUF { get; set; }
        public string versaoDados { get; set; }
    }

    public class NfeRetAutorizacao3 : SefazAsmxProxy<nfeCabecMsg>
    {
        public XmlNode nfeRetAutorizacao(XmlNode nfeDadosMsg)
        {
            return Call("nfeRetAutorizacao");
        }
    }
}

namespace NfeLib.br.gov.pr.fazenda.nfe.homologacao.NfeInutilizacao3
{
    public class nfeCabecMsg
    {
        public string cUF { get; set; }
        public string versaoDados { get; set; }
    }

    public class NfeInutilizacao3 : SefazAsmxProxy<nfeCabecMsg>
    {
        public XmlNode nfeInutilizacaoNF(XmlNode nfeDadosMsg)
        {
            return Call("nfeInutilizacaoNF");
        }
    }
}

namespace NfeLib.Service_References.SvrsAutorizacao
{
    public class nfeCabecMsg
    {
        public string cUF { get; set; }
        public string versaoDados { get; set; }
    }

    public class NfeAutorizacaoSoapClient : SefazWcfClient
    {
        public NfeAutorizacaoSoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public XmlNode nfeAutorizacaoLote(ref nfeCabecMsg nfeCabecMsg, XmlNode nfeDadosMsg)
        {
            return Call("nfeAutorizacaoLote");
        }
    }
}

namespace NfeLib.Service_References.SvrsRetAutorizacao
{
    public class nfeCabecMsg
    {
        public string cUF { get; set; }
        public string versaoDados { get; set; }
    }

    public class NfeRetAutorizacaoSoapClient : SefazWcfClient
    {
        public NfeRetAutorizacaoSoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public XmlNode nfeRetAutorizacaoLote(ref nfeCabecMsg nfeCabecMsg, XmlNode nfeDadosMsg)
        {
            return Call("nfeRetAutorizacaoLote");
        }
    }
}

namespace NfeLib.Service_References.SvrsCadConsultaCadastro2
{
    public class nfeCabecMsg
    {
        public string cUF { get; set; }
        public string versaoDados { get; set; }
    }

    public class CadConsultaCadastro2Soap12Client : SefazWcfClient
    {
        public CadConsultaCadastro2Soap12Client(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public XmlNode consultaCadastro2(ref nfeCabecMsg nfeCabecMsg, XmlNode nfeDadosMsg)
        {
            return Call("consultaCadastro2");
        }
    }
}
