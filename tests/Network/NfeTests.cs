using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using CepServiceStub;
using NfeLib;
using NfeLib.Models.NfeXml;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// The NF-e library (042): an invoice built from a purchase and signed with a certificate the
    /// test makes (put in CurrentUser\My, where the signer looks for it), then its DANFE. The CEP
    /// lookups go to the CEP service stand-in.
    /// </summary>
    public class NfeTests : IDisposable
    {
        private readonly CepServiceServer _cep;
        private readonly X509Certificate2 _certificate;
        private readonly string _keyContainer;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "nfe-test-" + Guid.NewGuid().ToString("N"));

        public NfeTests()
        {
            // CepServiceServer takes a port number, so a free one is found by binding to port 0
            // and releasing it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // These CEPs are the company's and the customer's in Purchase(). Their IbgeCity values
            // are the cMun values the first test expects.
            _cep = new CepServiceServer(port, new[]
            {
                new CepEntry { Cep = "80010-000", Street = "Rua XV de Novembro", District = "Centro", City = "Curitiba", Uf = "PR", IbgeCity = "4106902" },
                new CepEntry { Cep = "88010-001", Street = "Rua Felipe Schmidt", District = "Centro", City = "Florianópolis", Uf = "SC", IbgeCity = "4205407" }
            });
            _cep.Start();
            Environment.SetEnvironmentVariable("CALDAZO_CEP_URL", _cep.BaseUrl);

            // A new GUID in the subject keeps each run's certificate distinct in CurrentUser\My,
            // so Dispose removes only this one.
            _certificate = MakeCertificate("CN=BRIDEVAN ACADEMIA TESTE NFE " + Guid.NewGuid().ToString("N"), out _keyContainer);
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CALDAZO_CEP_URL", null);
            _cep.Dispose();
            var store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(_certificate);
            store.Close();
            // The container MakeCertificate filled is opened by name. Turning persistence off
            // before Clear deletes the stored key.
            using (var key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = _keyContainer }))
            {
                key.PersistKeyInCsp = false;
                key.Clear();
            }
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void CreateTicketSaleXML_BuildsAndSignsTheNfe()
        {
            var maker = new TicketSaleMaker(TicketSaleMaker.EnumMode.Producao, _certificate);
            var model = maker.CreateTicketSaleXML(Purchase(), 1, 123, new DateTime(2024, 5, 10, 14, 30, 0), false, new TicketSaleMaker.TicketSaleModel());

            var doc = new XmlDocument();
            doc.LoadXml(model.Xml);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("n", "http://www.portalfiscal.inf.br/nfe");

            // The key: state 41, yyMM, issuer CNPJ, model 55, series, number, emission type, code
            // and the modulo-11 digit; the IBGE codes came from the CEP service.
            string id = doc.SelectSingleNode("//n:infNFe/@Id", ns).Value;
            // With date May 2024, CNPJ 11222333000181, series 1, number 123 and purchase Id 987,
            // the key is 41 2405 11222333000181 55 001 000000123 1 00000987 plus one check digit,
            // 44 digits in all.
            Assert.Matches("^NFe4124051122233300018155001000000123100000987[0-9]$", id);
            // Substring(3, 43) drops the "NFe" prefix and the last digit. Substring(46) is that
            // last digit.
            Assert.Equal(ControlsLib.Security.DigitChecker.DVModulo11(id.Substring(3, 43)).ToString(), id.Substring(46));
            Assert.Equal("4106902", doc.SelectSingleNode("//n:emit/n:enderEmit/n:cMun", ns).InnerText);
            Assert.Equal("4205407", doc.SelectSingleNode("//n:dest/n:enderDest/n:cMun", ns).InnerText);
            // The customer's "529.982.247-25" appears with its punctuation removed.
            Assert.Equal("52998224725", doc.SelectSingleNode("//n:dest/n:CPF", ns).InnerText);
            Assert.Equal("150.00", doc.SelectSingleNode("//n:total/n:ICMSTot/n:vNF", ns).InnerText);

            Assert.True(TicketSaleMaker.VerifyXml(doc));
            // The signature embeds the signing certificate's DER bytes, base64 encoded.
            Assert.Equal(Convert.ToBase64String(_certificate.RawData), doc.GetElementsByTagName("X509Certificate", "http://www.w3.org/2000/09/xmldsig#")[0].InnerText);

            // Changing the total after signing must break verification, which shows vNF is covered
            // by the signature.
            doc.SelectSingleNode("//n:total/n:ICMSTot/n:vNF", ns).InnerText = "1.00";
            Assert.False(TicketSaleMaker.VerifyXml(doc));
        }

        [Fact]
        public void CreateTicketSaleXML_RefusesAnInvalidCpf()
        {
            var purchase = Purchase();
            // Only the last check digit differs from the valid CPF in Purchase(). Assert.Throws
            // needs the exact type Exception, not a subclass.
            purchase.Customer.Cpf = "529.982.247-26";
            var maker = new TicketSaleMaker(TicketSaleMaker.EnumMode.Producao, _certificate);
            var error = Assert.Throws<Exception>(() => maker.CreateTicketSaleXML(purchase, 1, 124, DateTime.Now, false, new TicketSaleMaker.TicketSaleModel()));
            Assert.Equal("CPF Inválido", error.Message);
        }

        [Fact]
        public void CreateNfeDanfe_WritesThePdfOfTheAuthorizedNfe()
        {
            string pdfPath = TicketSaleMaker.CreateNfeDanfe(AuthorizedNfe(Purchase(), 125, "nota.xml"));

            // The PDF is written beside the XML, with the name's extension changed to .pdf.
            Assert.Equal(Path.Combine(_dir, "nota.pdf"), pdfPath);
            byte[] pdf = File.ReadAllBytes(pdfPath);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
            Assert.True(pdf.Length > 2000);
        }

        [Fact]
        public void CreateTicketSaleXML_WritesTheIssueDateAndATwoDigitIpiCst()
        {
            var purchase = Purchase();
            purchase.Items[0].IPI = new Ipi { cEnq = 999, IPITrib = new IPITrib { CST = 0 } };
            var maker = new TicketSaleMaker(TicketSaleMaker.EnumMode.Producao, _certificate);
            var model = maker.CreateTicketSaleXML(purchase, 1, 126, new DateTime(2024, 5, 10, 14, 30, 0), false, new TicketSaleMaker.TicketSaleModel());

            var doc = new XmlDocument();
            doc.LoadXml(model.Xml);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("n", "http://www.portalfiscal.inf.br/nfe");
            Assert.Equal("2024-05-10T14:30:00-03:00", doc.SelectSingleNode("//n:ide/n:dhEmi", ns).InnerText);
            // A CST of 0 must be written with two digits.
            Assert.Equal("00", doc.SelectSingleNode("//n:IPI/n:IPITrib/n:CST", ns).InnerText);
        }

        [Fact]
        public void NFeAutorizacao_WrapsAnNfeWhoseDeclarationNamesItsEncoding()
        {
            var maker = new TicketSaleMaker(TicketSaleMaker.EnumMode.Producao, _certificate);
            var model = maker.CreateTicketSaleXML(Purchase(), 1, 127, new DateTime(2024, 5, 10, 14, 30, 0), false, new TicketSaleMaker.TicketSaleModel());
            var nfe = new XmlDocument();
            nfe.LoadXml(model.Xml);

            // The batch reaches the SEFAZ service (here its stand-in, which answers with an error).
            string error = null;
            string receipt = new NfeService { Certificate = _certificate }.NFeAutorizacao(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + nfe.DocumentElement.OuterXml, "PR", "11222333000181", TicketSaleMaker.EnumMode.Producao, ref error);

            Assert.Equal("", receipt);
            Assert.Contains("nfeAutorizacaoLote", error);
        }

        [Fact]
        public void CreateNfeDanfe_WritesThePdfOfAnNfeTaxedUnderIcmssn900()
        {
            var purchase = Purchase();
            // 18% of a 150.00 base gives the 27.00 of vICMS.
            purchase.Items[0].ICMS = new Icmssn900 { orig = 0, CSOSN = 900, modBC = 3, vBC = 150.00m, pICMS = 18.00m, vICMS = 27.00m };
            string pdfPath = TicketSaleMaker.CreateNfeDanfe(AuthorizedNfe(purchase, 128, "nota900.xml"));

            Assert.Equal(Path.Combine(_dir, "nota900.pdf"), pdfPath);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdfPath), 0, 4));
        }

        // The authorized invoice as RetNFeAutorizacao keeps it: the NFe with SEFAZ's protocol, written to a file.
        private string AuthorizedNfe(TicketSaleMaker.PurchaseModel purchase, int number, string fileName)
        {
            var maker = new TicketSaleMaker(TicketSaleMaker.EnumMode.Producao, _certificate);
            var model = maker.CreateTicketSaleXML(purchase, 1, number, new DateTime(2024, 5, 10, 14, 30, 0), false, new TicketSaleMaker.TicketSaleModel());
            var nfe = new XmlDocument();
            nfe.LoadXml(model.Xml);
            string xmlPath = Path.Combine(_dir, fileName);
            // FirstChild is infNFe, whose Id without "NFe" is the 44-digit key chNFe needs. For
            // number 125, nProt is "1412400000" + "00125", 15 digits. cStat 100 marks the use as
            // authorized.
            File.WriteAllText(xmlPath, "<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"3.10\">" + nfe.DocumentElement.OuterXml
                + "<protNFe versao=\"3.10\"><infProt><tpAmb>1</tpAmb><verAplic>PR-v3</verAplic><chNFe>" + nfe.DocumentElement.FirstChild.Attributes["Id"].Value.Substring(3)
                + "</chNFe><dhRecbto>2024-05-10T14:35:00-03:00</dhRecbto><nProt>1412400000" + number.ToString("00000") + "</nProt><digVal>x</digVal><cStat>100</cStat><xMotivo>Autorizado o uso da NF-e</xMotivo></infProt></protNFe></nfeProc>");
            return xmlPath;
        }

        private static TicketSaleMaker.PurchaseModel Purchase()
        {
            return new TicketSaleMaker.PurchaseModel
            {
                Id = 987,
                Date = DateTime.Now,
                TotalValue = 150.00m,
                ShippingType = 9,
                Company = new TicketSaleMaker.CompanyModel
                {
                    Cnpj = "11.222.333/0001-81", Name = "Academia Teste Ltda", AssumedName = "Academia Teste", Ie = "1234567850",
                    Address = "Rua XV de Novembro", AddressNumber = 100, AdditionalAddress = string.Empty, Neighborhood = "Centro",
                    City = "Curitiba", State = "PR", ZipCode = "80010-000", Telephone = "(41) 3333-4444"
                },
                Customer = new TicketSaleMaker.CustomerModel
                {
                    Name = "Maria da Silva", Cpf = "529.982.247-25", Address = "Rua Felipe Schmidt", AddressNumber = 20,
                    Neighborhood = "Centro", City = "Florianópolis", State = "SC", ZipCode = "88010-001", Telephone = "(48) 99999-0000"
                },
                Items = new List<TicketSaleMaker.PurchaseItemModel>
                {
                    new TicketSaleMaker.PurchaseItemModel
                    {
                        // The customer is in SC and the company in PR, so both an internal and an
                        // external CFOP are given.
                        ProductCode = 5, ProductTaxName = "Plano trimestral", Price = 150.00m, Length = 1, NCM = "00000000",
                        InternalCFOP = "5102", ExternalCFOP = "6102",
                        ICMS = new Icmssn102 { orig = 0, CSOSN = 102 }, PIS = new PisNt { CST = "07" }, COFINS = new CofinsNt { CST = "07" }
                    }
                }
            };
        }

        /// <summary>
        /// A self-signed certificate with its private key, put in CurrentUser\My. Mono keeps a
        /// store certificate's private key in a key container named after the hash of the
        /// certificate's signed part, so the key is stored there as well.
        /// </summary>
        private static X509Certificate2 MakeCertificate(string subject, out string keyContainer)
        {
            var generator = new RsaKeyPairGenerator();
            // Validity runs from a day before to a day after now, and the serial comes from the
            // clock's ticks.
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();
            var name = new X509Name(subject);
            var builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            builder.SetIssuerDN(name);
            builder.SetSubjectDN(name);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddDays(1));
            builder.SetPublicKey(keys.Public);
            Org.BouncyCastle.X509.X509Certificate certificate = builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private));

            var pkcs12 = new Pkcs12StoreBuilder().Build();
            pkcs12.SetKeyEntry("nfe", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            var pfx = new MemoryStream();
            pkcs12.Save(pfx, "teste".ToCharArray(), new SecureRandom());
            // Exportable is needed for ExportParameters(true) below. The PFX password only serves
            // this in-memory round trip.
            var result = new X509Certificate2(pfx.ToArray(), "teste", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);

            using (var sha = SHA256.Create())
            {
                // Uppercase hex of the SHA-256 of the signed part with the dashes removed, 64
                // characters.
                keyContainer = BitConverter.ToString(sha.ComputeHash(certificate.GetTbsCertificate())).Replace("-", "");
            }
            using (var key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = keyContainer }))
            {
                key.ImportParameters(((RSA)result.PrivateKey).ExportParameters(true));
                // Persistence is set before the provider is disposed, so the key stays in the
                // named container.
                key.PersistKeyInCsp = true;
            }
            var store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(result);
            store.Close();
            return result;
        }
    }
}
