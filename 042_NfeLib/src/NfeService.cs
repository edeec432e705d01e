/*
 * Submits electronic invoice (NFe) XML to state tax SOAP services and reads back their answers,
 * authenticating every call with one client certificate. NFeAutorizacao sends a batch and returns
 * the receipt number. RetNFeAutorizacao takes that receipt and, on authorization, rewrites the
 * caller's XML into an nfeProc document holding the original NFe and its protocol.
 * CadConsultaCadastro2 looks up a taxpayer registration; TryFixNfeXml uses that lookup to patch
 * the recipient street and then rebuilds and signs the invoice through SignXml. DisableRange asks
 * for a numbering range to be voided. Results return as values, while failures are reported
 * through a ref error string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using NfeLib.Extensions;
using NfeLib.Models;
using NfeLib.Services;
using NfeLib.Service_References.SvrsAutorizacao;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Channels;
using System.Net;
using NfeLib.Service_References.SvrsRetAutorizacao;
using NfeLib.Service_References.SvrsCadConsultaCadastro2;
using System.Diagnostics;
using NfeLib.Models.NfeXml;
using StringExtensions = NfeLib.Extensions.StringExtensions;
using System.ServiceModel.Description;
using AssinaturaDigital = NfeLib.TicketSaleMaker.AssinaturaDigital2;

namespace NfeLib
{
    /// <summary>
    /// Each instance carries a single certificate that must be assigned before any service call.
    /// The PR branches use generated web-reference proxies, which get a Url and a
    /// ClientCertificates entry. The other branches use WCF clients built from Binding and
    /// RemoteAddress, with the certificate placed in ClientCredentials.
    /// </summary>
    public class NfeService
    {
        #region Atributos

        /// <summary>
        /// Certificado digital da aplicação
        /// </summary>
        private X509Certificate2 _certificate;

        #endregion

        #region Propriedades

        /// <summary>
        /// Reading this property before a value is assigned throws, so any method that reads it
        /// fails at that point. SignXml and DisableRange test the backing field first, so an unset
        /// certificate does not make them throw.
        /// </summary>
        public X509Certificate2 Certificate
        {
            get
            {
                if (_certificate == null)
                {

                    throw new Exception("Não foi atribuido o certificado para o NfeService");
                }

                return _certificate;
            }
            set { _certificate = value; }
        }

        /// <summary>
        /// A new binding is built on every read, so no two clients share a binding instance. It
        /// pairs SOAP 1.2 text encoding in UTF-8 with an HTTPS transport.
        /// </summary>
        public CustomBinding Binding
        {
            get
            {
                var textMessageEncoding = new TextMessageEncodingBindingElement();
                textMessageEncoding.MaxReadPoolSize = 64;
                textMessageEncoding.MaxWritePoolSize = 16;
                textMessageEncoding.MessageVersion = MessageVersion.Soap12;
                textMessageEncoding.WriteEncoding = Encoding.UTF8;
                // WCF rejects a response that goes past these reader quotas, for example a text
                // node longer than 8192 characters or nesting deeper than 32 levels. The caller
                // then sees a quota exception instead of a parsed result.
                textMessageEncoding.ReaderQuotas.MaxDepth = 32;
                textMessageEncoding.ReaderQuotas.MaxStringContentLength = 8192;
                textMessageEncoding.ReaderQuotas.MaxArrayLength = 16384;
                textMessageEncoding.ReaderQuotas.MaxBytesPerRead = 4096;
                textMessageEncoding.ReaderQuotas.MaxNameTableCharCount = 16384;

                var httpsTransport = new HttpsTransportBindingElement();
                httpsTransport.ManualAddressing = false;
                httpsTransport.MaxBufferPoolSize = 524288;
                // Responses larger than 65536 bytes are refused by the transport.
                httpsTransport.MaxReceivedMessageSize = 65536;
                httpsTransport.AllowCookies = false;
                httpsTransport.AuthenticationScheme = AuthenticationSchemes.Digest;
                httpsTransport.BypassProxyOnLocal = false;
                httpsTransport.DecompressionEnabled = true;
                httpsTransport.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
                httpsTransport.KeepAliveEnabled = true;
                // In buffered transfer mode WCF requires MaxBufferSize to equal
                // MaxReceivedMessageSize, so change both together.
                httpsTransport.MaxBufferSize = 65536;
                httpsTransport.ProxyAuthenticationScheme = AuthenticationSchemes.Anonymous;
                httpsTransport.Realm = "";
                httpsTransport.TransferMode = TransferMode.Buffered;
                httpsTransport.UnsafeConnectionNtlmAuthentication = false;
                httpsTransport.UseDefaultWebProxy = true;
                // The certificate itself is not part of the binding; each SOAP branch sets it on
                // its client's ClientCredentials.
                httpsTransport.RequireClientCertificate = true;
                
                var customBinding = new CustomBinding(textMessageEncoding, httpsTransport);

                return customBinding;
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// Recepção de NFe
        /// </summary>
        /// <param name="xml">NFe formato</param>
        /// <param name="uf">UF</param>
        /// <param name="cnpj">CNPJ do emitente</param>
        /// <param name="ambiente">Indentificador do ambiente 1-Prod 2-Homo</param>
        /// <param name="error">Parametros de saida</param>
        /// <returns>número do recibo</returns>
        public string NFeAutorizacao(string xml, string uf, string cnpj, TicketSaleMaker.EnumMode ambiente,
                                     ref string error)
        {
            // The receipt number is returned only when the state answers cStat 103. Any other
            // status or exception fills error and falls through to the empty-string return, and so
            // does a UF other than PR or SC.
            if (Certificate == null)
            {
                throw new Exception("Você não atribui um certificado digital !!! ");
            }

            // Upper-casing lets "pr" or "sc" match the switch cases below.
            uf = uf.ToUpper();

            // When the envelope is missing, it is injected right after the XML declaration, or at
            // the start when there is no declaration, and the closing tag is appended.
            if (xml.IndexOf("enviNFe") < 0)
            {
                // For input such as `<?xml version="1.0"?><NFe>…</NFe>`, IndexOf("?>") + 2 points
                // just past the declaration, so the envelope opens right after it. Input without a
                // declaration gets the envelope at position 0. TrimStart is used only for the
                // test, so the index is still measured on the untouched string.
                var declarationEnd = xml.TrimStart().StartsWith("<?xml") ? xml.IndexOf("?>") + 2 : 0;
                xml = xml.Insert(declarationEnd,
                                                             "<enviNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"3.10\">" +
                                                             "<idLote>000000000000001</idLote>" +
                                                             "<indSinc>0</indSinc>");

                // With the closing tag appended, the NFe becomes the child of enviNFe, after the
                // fixed idLote and indSinc elements.
                xml += "</enviNFe>";
            }

            var requestDocument = new XmlDocument();

            // Malformed XML throws here, before any try block, so it reaches the caller instead of
            // being stored in error.
            requestDocument.LoadXml(xml);

            // The root element is enviNFe, whether it was supplied or injected, and it is sent as
            // the body of the request.
            XmlNode requestElement = requestDocument.DocumentElement;

            switch (uf)
            {
                case "PR":
                    var service = new Web_References.br.gov.pr.fazenda.nfe.Autorizacao.NfeAutorizacao3();
                    if (ambiente == TicketSaleMaker.EnumMode.Producao)
                    {
                        // Endereço de produção 
                        service.Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeAutorizacao3?wsdl";
                    }
                    else
                    {
                        service.Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeAutorizacao3?wsdl";
                    }

                    // cUF is the two-digit state code from GetUfIbgeCode; for "PR" it is "41".
                    var header = new Web_References.br.gov.pr.fazenda.nfe.Autorizacao.nfeCabecMsg
                    {
                        cUF = GetUfIbgeCode(uf),
                        versaoDados = "3.10"
                    };

                    // The proxy presents this certificate during the TLS handshake.
                    service.ClientCertificates.Add(Certificate);

                    try
                    {
                        service.nfeCabecMsgValue = header;

                        var result = service.nfeAutorizacaoLote(requestElement);

                        // The response is deserialized with the NFe namespace as the default, so
                        // its elements bind to the retEnviNFe model.
                        var responseSerializer = new XmlSerializer(typeof(Models.retEnviNFe), "http://www.portalfiscal.inf.br/nfe");

                        var responseReader = new StringReader(result.OuterXml);

                        var response = new retEnviNFe();

                        response = (retEnviNFe)responseSerializer.Deserialize(responseReader);

                        // Only status 103 carries infRec, so nRec is read only inside this branch.
                        if (response.cStat == 103)
                        {
                            return response.infRec.nRec;

                        }

                        // The message pairs the numeric status with the xMotivo text read from the
                        // raw response node, giving "cStat - text". If that node is absent, the
                        // resulting exception lands in the catch below.
                        error = response.cStat + " - " + result["xMotivo"].InnerText;

                    }
                    catch (Exception ex)
                    {
                        // Network failures, SOAP faults and deserialization errors all end here,
                        // and only the exception message is kept.
                        error = ex.Message;
                    }
                    break;
                case "SC":
                    // SC is served by the svrs endpoints through the WCF client; the URL is chosen
                    // by ambiente in the same way as for PR.
                    var svrsServiceUrl = (ambiente == TicketSaleMaker.EnumMode.Producao
                                               ? "https://nfe.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx"
                                               : "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx");
                    var svrsService = new NfeAutorizacaoSoapClient(Binding, RemoteAddress(svrsServiceUrl));
                    var svrsHeader = new Service_References.SvrsAutorizacao.nfeCabecMsg
                    {
                        cUF = GetUfIbgeCode(uf),
                        versaoDados = "3.10"
                    };

                    // Adicionar o certificado na requisição
                    svrsService.ClientCredentials.ClientCertificate.Certificate = Certificate;

                    try
                    {
                        // The header is passed by ref because the generated WCF operation takes it
                        // as a ref parameter.
                        var result = svrsService.nfeAutorizacaoLote(ref svrsHeader, requestElement);

                        var responseSerializer = new XmlSerializer(typeof(retEnviNFe), "http://www.portalfiscal.inf.br/nfe");

                        var responseReader = new StringReader(result.OuterXml);

                        var response = new retEnviNFe();

                        response = (retEnviNFe)responseSerializer.Deserialize(responseReader);

                        if (response.cStat == 103)
                        {
                            // Lote para processamento
                            return response.infRec.nRec;

                        }

                        error = response.cStat + " - " + result["xMotivo"].InnerText;
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                    break;
            }

            // An empty string means no receipt was obtained, and error says why whenever one of
            // the branches ran.
            return "";
        }

        /// <summary>
        /// Returns true only when the batch status is neither 105 nor 248 and the protocol status
        /// is 100; in that case xmlNfe is replaced by the nfeProc document. Every other outcome
        /// returns false with error set and leaves xmlNfe as it was. A UF other than PR or SC
        /// returns true without any call being made.
        /// </summary>
        public bool RetNFeAutorizacao(string rec, string uf, string cnpj, TicketSaleMaker.EnumMode ambiente, ref string xmlNfe, ref string error)
        {
            var originalDocument = new XmlDocument();

            // The caller's XML is parsed first, so malformed input throws here, outside any try
            // block and before the certificate check.
            originalDocument.LoadXml(xmlNfe);

            // This keeps a reference to the first NFe element. The document is later reloaded with
            // the request XML, and the detached node still holds its subtree, so its OuterXml can
            // be copied into nfeProc. If there is no NFe element, Item(0) is null and the later
            // OuterXml call throws inside the try.
            var originalNfeChildNodes = originalDocument.GetElementsByTagName("NFe").Item(0);

            if (Certificate == null)
            {
                throw new Exception("Você não atribui um certificado digital !!! ");
            }

            uf = uf.ToUpper();

            string requestInnerXml;
            XmlElement requestElement;

            switch (uf)
            {
                case "PR":
                    // tpAmb is the integer value of the ambiente enum, and nRec is the receipt
                    // returned by NFeAutorizacao.
                    requestInnerXml = string.Format(@"<consReciNFe versao=""3.10"" xmlns=""http://www.portalfiscal.inf.br/nfe"">
		                            <tpAmb>{0}</tpAmb>
		                            <nRec>{1}</nRec>
	                            </consReciNFe>", (int)ambiente, rec);

                    try
                    {
                        // Reloading replaces the whole content of originalDocument, which now
                        // holds only the consReciNFe request.
                        originalDocument.LoadXml(requestInnerXml);
                        requestElement = originalDocument.DocumentElement;

                        var service = new Web_References.br.gov.pr.fazenda.nfe.RetAutorizacao.NfeRetAutorizacao3();

                        // Only production sets Url here; otherwise the proxy keeps the Url it was
                        // generated with.
                        if (ambiente == TicketSaleMaker.EnumMode.Producao)
                        {
                            // Endereço de produção 
                            service.Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeRetAutorizacao3?wsdl";
                        }

                        var header = new Web_References.br.gov.pr.fazenda.nfe.RetAutorizacao.nfeCabecMsg
                        {
                            cUF = GetUfIbgeCode(uf),
                            versaoDados = "3.10"
                        };

                        service.nfeCabecMsgValue = header;
                        service.ClientCertificates.Add(Certificate);

                        var result = service.nfeRetAutorizacao(requestElement);
                        var responseSerializer = new XmlSerializer(typeof(Models.retConsReciNFe), "http://www.portalfiscal.inf.br/nfe");
                        var responseReader = new StringReader(result.OuterXml);

                        var response = new retConsReciNFe();

                        response = (retConsReciNFe)responseSerializer.Deserialize(responseReader);

                        // These statuses describe the batch, not the invoice, so they return false
                        // before protProtNFe is read and leave xmlNfe untouched.
                        switch (response.cStat)
                        {
                            case 105: // Processando
                            case 248:
                                error = response.cStat + " - " + response.xMotivo;
                                return false;
                            case 656: // Consumo Indevido
                                error = response.cStat + " - " + response.xMotivo;
                                return false;
                        }

                        // After the batch check passes, the invoice's own protocol decides the
                        // outcome, and only infProt cStat 100 counts as success.
                        if (response.protNFe.infProt.cStat != 100)
                        {
                            error = response.protNFe.infProt.cStat + " - " + response.protNFe.infProt.xMotivo;
                            return false;
                        }

                        // The protocol is copied as raw XML from the response node instead of
                        // being re-serialized from the model.
                        var protNfeStr = result["protNFe"].OuterXml;
                        originalDocument = new XmlDocument();
                        originalDocument.LoadXml(xmlNfe);

                        // Example: with an NFe element `<NFe>…</NFe>` and a protocol
                        // `<protNFe>…</protNFe>`, xmlNfe becomes `<nfeProc
                        // …><NFe>…</NFe><protNFe>…</protNFe></nfeProc>`. Because the parameter is
                        // ref, the caller receives the new text.
                        xmlNfe = (
                            @"<nfeProc xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""3.10"">" +
                                originalNfeChildNodes.OuterXml +
                                protNfeStr +
                            @"</nfeProc>");

                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Unlike NFeAutorizacao, the full exception text, including the stack
                        // trace, goes into error.
                        error = ex.ToString();
                        return false;
                    }
                // Same flow as PR, except there is no separate 656 case, so that status goes on to
                // the protNFe check.
                case "SC":
                    try
                    {
                        requestInnerXml = string.Format(@"<consReciNFe versao=""3.10"" xmlns=""http://www.portalfiscal.inf.br/nfe"">
		                            <tpAmb>{0}</tpAmb>
		                            <nRec>{1}</nRec>
	                            </consReciNFe>", (int)ambiente, rec);

                        originalDocument.LoadXml(requestInnerXml);
                        requestElement = originalDocument.DocumentElement;

                        var serviceUrl = (ambiente == TicketSaleMaker.EnumMode.Producao
                                               ? "https://nfe.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao.asmx"
                                               : "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao.asmx");

                        var service = new NfeRetAutorizacaoSoapClient(Binding, RemoteAddress(serviceUrl));

                        var header = new Service_References.SvrsRetAutorizacao.nfeCabecMsg
                        {
                            cUF = GetUfIbgeCode(uf),
                            versaoDados = "3.10"
                        };

                        service.ClientCredentials.ClientCertificate.Certificate = Certificate;

                        var result = service.nfeRetAutorizacaoLote(ref header, requestElement);
                        var responseSerializer = new XmlSerializer(typeof(Models.retConsReciNFe), "http://www.portalfiscal.inf.br/nfe");
                        var responseReader = new StringReader(result.OuterXml);

                        var response = new retConsReciNFe();

                        response = (retConsReciNFe)responseSerializer.Deserialize(responseReader);

                        switch (response.cStat)
                        {
                            case 105: // Processando
                            case 248:
                                error = response.cStat + " - " + response.xMotivo;
                                return false;
                        }

                        if (response.protNFe.infProt.cStat != 100)
                        {
                            error = response.protNFe.infProt.cStat + " - " + response.protNFe.infProt.xMotivo;
                            return false;
                        }

                        var protNfeStr = result["protNFe"].OuterXml;
                        originalDocument = new XmlDocument();
                        originalDocument.LoadXml(xmlNfe);

                        xmlNfe = (
                            @"<nfeProc xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""3.10"">" +
                                originalNfeChildNodes.OuterXml +
                                protNfeStr +
                            @"</nfeProc>");

                        return true;
                    }
                    catch (Exception ex)
                    {
                        error = ex.ToString();
                        return false;
                    }
            }

            return true;
        }

        /// <summary>
        /// Returns the registration result as a retConsCad, or null. Every exception inside is
        /// swallowed and also gives null, so null covers lookup failures, transport errors and
        /// parse errors alike. PR, a fixed list of SOAP states, and every other UF each take a
        /// different route.
        /// </summary>
        public retConsCad CadConsultaCadastro2(string uf, string cnpj, string ie, string cpf, int ambiente, ref string error)
        {
            try
            {
                uf = uf.ToUpper();

                var innerXml = new StringBuilder();

                // This request body is used only by the SOAP branch; PR builds its own request
                // from the individual fields.
                innerXml.Append("<ConsCad xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"2.00\">")
                    .Append("<infCons>")
                    .Append("<xServ>CONS-CAD</xServ>")
                    .Append("<UF>")
                    .Append(uf)
                    .Append("</UF>");

                // CNPJ takes priority over CPF. When both are empty, the query carries only the
                // UF, and IE is never part of this string.
                if (!string.IsNullOrEmpty(cnpj))
                {
                    innerXml.Append("<CNPJ>")
                        .Append(cnpj)
                        .Append("</CNPJ>");
                }
                else if (!string.IsNullOrEmpty(cpf))
                {
                    innerXml.Append("<CPF>")
                        .Append(cpf)
                        .Append("</CPF>");
                }
                innerXml.Append("</infCons>")
                    .Append("</ConsCad>");

                switch (uf)
                {


                    case "PR":
                        // PR goes through PrConsulta, which receives the backing field rather than
                        // the Certificate property, so a missing certificate does not throw here.
                        // A null result from Execute becomes a null return.
                        var xmlstring = new PrConsulta("PR", _certificate, null)
                        {
                            Dados =
                              {
                                  ConsCad =
                                      {
                                          infCons =
                                              {
                                                  CNPJ = cnpj.NullIfEmpty(),
                                                  CPF = cpf.NullIfEmpty(),
                                                  IE = ie.NullIfEmpty()
                                              }
                                      }
                              }
                        }.Execute();

                        if (xmlstring == null)
                            return null;

                        return BuildModel<retConsCad>(xmlstring);
                    case "SC":
                    case "RS":
                    case "BA":
                    case "PB":
                    case "MG":
                    case "GO":
                    case "SP":
                        string serviceUrl = "https://nfe.sefaz.ce.gov.br/nfe2/services/CadConsultaCadastro2?wsdl";
                        switch (uf)
                        {

                            case "RS":
                                serviceUrl = "https://cad.sefazrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx";
                                break;
                            case "BA":
                                serviceUrl = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/CadConsultaCadastro2.asmx";
                                break;
                            case "GO":
                                serviceUrl = " https://nfe.sefaz.go.gov.br/nfe/services/v2/CadConsultaCadastro2?wsdl";
                                break;
                            case "MG":
                                serviceUrl = "https://nfe.fazenda.mg.gov.br/nfe2/services/cadconsultacadastro2";
                                break;
                            case "SC":
                            case "PB":
                                serviceUrl =
                                       "https://cad.svrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx";
                                break;
                            case "SP":
                                serviceUrl = "https://homologacao.nfe.fazenda.sp.gov.br/ws/cadconsultacadastro2.asmx";
                                break;
                        }

                        // Every UF in this group uses the same SOAP 1.2 client and a fresh
                        // Binding; only the endpoint URL differs.
                        var service = new CadConsultaCadastro2Soap12Client(Binding, RemoteAddress(serviceUrl));

                        // versaoDados 2.00 matches the versao attribute on the ConsCad body built
                        // above.
                        var header = new Service_References.SvrsCadConsultaCadastro2.nfeCabecMsg
                        {
                            cUF = GetUfIbgeCode(uf),
                            versaoDados = "2.00"
                        };

                        // Adicionar o certificado na requisição
                        service.ClientCredentials.ClientCertificate.Certificate = Certificate;


                        // The built string is parsed into a node before sending, so malformed
                        // input throws here and ends as a null return through the outer catch.
                        var read = service.consultaCadastro2(ref header, ConvertToXmlNode(innerXml.ToString()));
                        return BuildModel<retConsCad>(read.OuterXml);

                    default:

                        // Any other UF is handled only when a CNPJ is given, through RsConsulta
                        // over all states. The result is read as a dictionary keyed by label text,
                        // and a missing label throws KeyNotFoundException, which also ends as
                        // null.
                        if (string.IsNullOrEmpty(cnpj))
                            return null;

                        var rsConsulta = new RsConsulta();

                        var states = rsConsulta.Find(RsConsulta.States.All);

                        var dict = states.ByCnpj(cnpj);

                        // The result is built with exactly one infCad entry, so callers can read
                        // infCad[0] just as they do with SOAP results.
                        var result = new retConsCad
                        {
                            infCons = new InfCons
                            {
                                infCad = new List<InfCad>()
                            }
                        };

                        var infCad = new InfCad();
                        result.infCons.infCad.Add(infCad);

                        infCad.IE = dict["Inscrição Estadual:"];
                        // cSit is 1 only for the exact text "Habilitado"; every other value gives
                        // 0.
                        infCad.cSit = dict["Situação Contribuinte:"] == "Habilitado" ? 1 : 0;
                        infCad.xNome = dict["Nome da Empresa:"];

                        return result;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Deserializes an XML string into T, with the NFe namespace as the default. The returned
        /// object is the one Deserialize produces, and a parse failure throws
        /// InvalidOperationException to the caller.
        /// </summary>
        public static T BuildModel<T>(string xml) where T : new()
        {
            var serializador = new XmlSerializer(typeof(T), "http://www.portalfiscal.inf.br/nfe");

            var leitor = new StringReader(xml);

            T model;
            T @default = default(T);

            if (@default == null)
            {
                @default = new T();
                model = @default;
            }
            else
            {
                @default = default(T);
                model = @default;
            }

            model = (T)serializador.Deserialize(leitor);

            return model;
        }

        /// <summary>
        /// Both strings use the same layout of two-character items separated by commas, so a UF's
        /// position in the first is the position of its code in the second. For example, "PR" is
        /// found at index 46, and codString.Substring(46, 2) returns "41".
        /// </summary>
        public static string GetUfIbgeCode(string uf)
        {
            var ufString = "(AC,AL,AP,AM,BA,CE,DF,ES,GO,MA,MT,MS,MG,PA,PB,PR,PE,PI,RJ,RN,RS,RO,RR,SC,SP,SE,TO)";
            var codString = "(12,27,16,13,29,23,53,32,52,21,51,50,31,15,25,41,26,22,33,24,43,11,14,42,35,28,17)";

            var ufIndex = ufString.IndexOf(uf.ToUpper());

            Debug.Assert(ufIndex > -1);

            // An unknown UF gives index -1; Debug.Assert stops only debug builds, and in release
            // builds Substring(-1, 2) throws ArgumentOutOfRangeException.
            var codUfIbge = codString.Substring(ufIndex, 2);

            return codUfIbge;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns false when the recipient has no CNPJ or UF, or when the registry lookup gives
        /// null. Otherwise it applies the available fixes and replaces the caller's document with a
        /// re-serialized, signed one, even if no error message matched. The lookup always uses the
        /// value 1 for ambiente, whatever mode is passed in.
        /// </summary>
        public bool TryFixNfeXml(ref XmlDocument objXmlDocument, List<string> mstrErrorList, TicketSaleMaker.EnumMode ambiente)
        {
            string error = string.Empty;
            NFe nfe = BuildModel<NFe>(objXmlDocument.DocumentElement.OuterXml);
            retConsCad retConsCad = null;

            // A recipient identified only by CPF fails this test, so it is never corrected here.
            if (nfe.infNFe.dest.CNPJ != null && nfe.infNFe.dest.enderDest.UF != null)
            {
                retConsCad = this.CadConsultaCadastro2(nfe.infNFe.dest.enderDest.UF, nfe.infNFe.dest.CNPJ, nfe.infNFe.dest.IE, nfe.infNFe.dest.CPF, 1, ref error);
                if (retConsCad == null) return false;
            }
            else
            {
                return false;
            }

            mstrErrorList.ForEach(message =>
                {
                    // Only messages that mention nfe:xLgr lead to a change; every other message in
                    // the list is ignored.
                    if (message.LastIndexOf("nfe:xLgr") >= 0)
                    {
                        // Both guards are needed because a lookup can return an empty infCad list
                        // or an entry without an address.
                        if (retConsCad.infCons.infCad.Count() > 0)
                            if (retConsCad.infCons.infCad[0].ender != null)
                            {
                                nfe.infNFe.dest.enderDest.xLgr = retConsCad.infCons.infCad[0].ender.xLgr;
                            }
                    }

                });

            // The model, not the original document, is re-serialized, so any content the NFe model
            // does not map is lost at this point.
            objXmlDocument = SignXml(nfe, ambiente);
            return true;
        }

        /// <summary>
        /// Serializes the model, optionally removes the interstate ICMS nodes, and strips two root
        /// attributes. It then tries to sign infNFe and returns the signed document on success, or
        /// the unsigned one otherwise.
        /// </summary>
        public XmlDocument SignXml(NFe objNfe, TicketSaleMaker.EnumMode ambiente)
        {
            var serializador = new XmlSerializer(typeof(NFe), "http://www.portalfiscal.inf.br/nfe");

            var memoryStream = new MemoryStream();

            serializador.Serialize(memoryStream, objNfe);
            memoryStream.Position = 0;

            var reader = new StreamReader(memoryStream);

            var readToEnd = reader.ReadToEnd();

            // ReadToEnd moved the stream to its end, so it is rewound before Load reads the same
            // bytes again.
            memoryStream.Position = 0;

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(memoryStream);


            if (ambiente == TicketSaleMaker.EnumMode.Producao || objNfe.infNFe.dest.enderDest.UF == objNfe.infNFe.emit.enderEmit.UF)
            {
                // Caso em ambiente de producao ou o destinatário é do mesmo estado do emissor, 
                // deve-ser aplicar a regra para não permitir a seção responsável pelo calculo interestadual.
                this.RemoveInterStateTransactionsNodes(xmlDoc);
            }


           
            // Removes the first two root attributes by position. XmlSerializer normally writes its
            // xmlns:xsi and xmlns:xsd declarations first, and a root with fewer than two
            // attributes makes RemoveAt throw.
            xmlDoc.DocumentElement.Attributes.RemoveAt(0);
            xmlDoc.DocumentElement.Attributes.RemoveAt(0);

            var assinaturaDigital = new AssinaturaDigital();

            // Assinar returns 0 on success. The backing field is tested first, so without a
            // certificate the Certificate getter is never reached.
            if (this._certificate != null && 0 == assinaturaDigital.Assinar(xmlDoc.OuterXml, "infNFe", Certificate))
            {
                return assinaturaDigital.XMLDocAssinado;
            }

            return xmlDoc;
        }

        /// <summary>
        /// A malformed URL makes the EndpointAddress constructor throw UriFormatException.
        /// </summary>
        private EndpointAddress RemoteAddress(string url)
        {
            string completeUrl = url;

            var endpointaddress = new EndpointAddress(completeUrl);

            return endpointaddress;
        }

        /// <summary>
        /// The returned element still belongs to the new document created here.
        /// </summary>
        private XmlNode ConvertToXmlNode(string xml)
        {
            var doc = new XmlDocument();

            doc.LoadXml(xml);

            return doc.DocumentElement;
        }

        /// <summary>
        /// Every ICMSUFDest element is removed, but only the first occurrence of each of the three
        /// totals fields. If any of those three is missing, the indexer yields null, and the
        /// resulting exception propagates out of SignXml.
        /// </summary>
        private void RemoveInterStateTransactionsNodes(XmlDocument objXmlDoc)
        {
            XmlNode objXmlNode = null;

            // Obrigatório informar o ICMSUFDest para operações interestaduais para consumidor final, não informar este campo
            foreach (var tag in objXmlDoc.GetElementsByTagName("ICMSUFDest").Cast<XmlNode>().ToList())
            {
                tag.ParentNode.RemoveChild(tag);
            }

            // Obrigatório o preenchimento do campo vFCPUFDest para operações interestaduais para consumidor final, não informar este campo;
            objXmlNode = objXmlDoc.GetElementsByTagName("vFCPUFDest")[0];
            objXmlNode.ParentNode.RemoveChild(objXmlNode);

            // Obrigatório o preenchimento do campo vICMSUFDest para operações interestaduais para consumidor final, não informar este campo;
            objXmlNode = objXmlDoc.GetElementsByTagName("vICMSUFDest")[0];
            objXmlNode.ParentNode.RemoveChild(objXmlNode);

            // Não informar o campo vICMSUFRemet para operações interestaduais para consumidor final e alíquota diferente de zero nas operações internas.
            objXmlNode = objXmlDoc.GetElementsByTagName("vICMSUFRemet")[0];
            objXmlNode.ParentNode.RemoveChild(objXmlNode);
        }

        /// <summary>
        /// Always targets PR. It returns true only for cStat 102; any other status sets error to
        /// "cStat - xMotivo". There is no try block, so transport and parse errors reach the
        /// caller.
        /// </summary>
        public bool DisableRange(string cnpj, long startNumber, long endNumber, string motive, TicketSaleMaker.EnumMode ambiente, ref string error)
        {
            var service = new br.gov.pr.fazenda.nfe.homologacao.NfeInutilizacao3.NfeInutilizacao3();

            if (ambiente == TicketSaleMaker.EnumMode.Producao)
            {
                service.Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeInutilizacao3?wsdl";
            }

            var header = new br.gov.pr.fazenda.nfe.homologacao.NfeInutilizacao3.nfeCabecMsg
            {
                cUF = GetUfIbgeCode("PR"),
                versaoDados = "3.10"
            };

            service.ClientCertificates.Add(Certificate);


            // Example: cUF "41", a two-digit year, the CNPJ, the literal 55001, then startNumber 5
            // and endNumber 7 padded to nine digits each. The result is "ID41" + year + CNPJ +
            // "55001000000005000000007".
            var nfeId = "ID{0}{1}{2}55001{3:D9}{4:D9}";
            nfeId = string.Format(nfeId,
                                  header.cUF,
                                  DateTime.Now.ToString("yy"),
                                  cnpj,
                                  startNumber,
                                  endNumber);

            var requestInnerXml =
                @"<inutNFe xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""3.10"">
<infInut Id=""{4}"">  
 <tpAmb>{5}</tpAmb>  
 <xServ>INUTILIZAR</xServ>  
 <cUF>{7}</cUF>  
 <ano>{6}</ano>  
 <CNPJ>{3}</CNPJ>  
 <mod>55</mod>  
 <serie>1</serie>  
 <nNFIni>{0}</nNFIni>  
 <nNFFin>{1}</nNFFin>  
 <xJust>{2}</xJust>  
 </infInut></inutNFe>";
            // Arguments map to placeholders by index: {0}/{1} are the range, {2} is the
            // justification, {3} is the CNPJ, {4} is the Id, {5} is tpAmb (1 in production,
            // otherwise 2), {6} is the year and {7} is the state code.
            requestInnerXml =
                string.Format(requestInnerXml,
                              startNumber,
                              endNumber,
                              motive,
                              cnpj,
                              nfeId,
                              (ambiente == TicketSaleMaker.EnumMode.Producao ? 1 : 2),
                              DateTime.Now.ToString("yy"),
                              header.cUF);

            service.nfeCabecMsgValue = header;

            var assinaturaDigital = new AssinaturaDigital();

            XmlDocument xml = null;

            // Only the infInut element is signed, and the signed document is used only when
            // Assinar returns 0.
            if (_certificate != null && 0 == assinaturaDigital.Assinar(requestInnerXml, "infInut",
                                                                Certificate))
            {
                xml = assinaturaDigital.XMLDocAssinado;
            }

            var result = service.nfeInutilizacaoNF(xml);
            var responseModel = BuildModel<retInutNFe>(result.OuterXml);

            if (responseModel.infInut.cStat == 102)
            {
                return true;
            }
            else
            {
                error = string.Format("{0} - {1}", responseModel.infInut.cStat
                    , responseModel.infInut.xMotivo);
            }

            return false;
        }

        public bool Cancel(object cnpj, long nfeId, string motive, TicketSaleMaker.EnumMode mode, ref string error)
        {

            return false;
        }

        #endregion
    }
}
