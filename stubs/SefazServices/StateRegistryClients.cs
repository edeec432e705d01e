// A plain stand-in for the state taxpayer-registry clients of 042 NfeLib (PrConsulta, the Paraná
// registry query, and RsConsulta, the national registry page), because their classes are not in the
// repository and the registries are outside servers that no run or test may reach. They keep the
// members NfeService.CadConsultaCadastro2 uses; asking throws SefazUnavailableException, which that
// method turns into "no answer" (null).
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace NfeLib.Services
{
    public class PrConsulta
    {
        public PrConsulta(string uf, X509Certificate2 certificate, IWebProxy proxy)
        {
            Uf = uf;
            Certificate = certificate;
            Proxy = proxy;
        }

        public string Uf { get; private set; }
        public X509Certificate2 Certificate { get; private set; }
        public IWebProxy Proxy { get; private set; }

        public ConsultaDados Dados { get; } = new ConsultaDados();

        /// <summary>
        /// The registry's answer (a retConsCad XML); the stand-in has none and throws.
        /// </summary>
        public string Execute()
        {
            throw new SefazUnavailableException("PrConsulta");
        }

        public class ConsultaDados
        {
            public ConsCadDados ConsCad { get; } = new ConsCadDados();
        }

        public class ConsCadDados
        {
            public InfConsDados infCons { get; } = new InfConsDados();
        }

        public class InfConsDados
        {
            public string CNPJ { get; set; }
            public string CPF { get; set; }
            public string IE { get; set; }
        }
    }

    public class RsConsulta
    {
        public enum States
        {
            All
        }

        public RsConsultaResult Find(States states)
        {
            throw new SefazUnavailableException("RsConsulta");
        }

        public class RsConsultaResult
        {
            /// <summary>
            /// The registry's fields ("Inscrição Estadual:", "Situação Contribuinte:", "Nome da
            /// Empresa:", ...) of the company with this CNPJ.
            /// </summary>
            public Dictionary<string, string> ByCnpj(string cnpj)
            {
                throw new SefazUnavailableException("RsConsulta");
            }
        }
    }
}
