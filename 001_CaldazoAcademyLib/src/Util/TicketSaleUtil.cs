using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.TicketSaleXml.XmlFlyEnota;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Builds and exports the RPS batch XML kept on a ticket sale group.
    /// </summary>
    public class TicketSaleUtil
    {
        /// <summary>
        /// A StringWriter that declares UTF-8, so JSON and XML written through it say utf-8 and
        /// not the utf-16 of a plain StringWriter.
        /// </summary>
        public class Utf8StringWriter : StringWriter
        {
            /// <summary>
            /// The text is still held in the given StringBuilder; only the declared encoding
            /// changes.
            /// </summary>
            public Utf8StringWriter(StringBuilder sb)
                : base(sb)
            {
            }

            /// <summary>
            /// XmlSerializer takes the encoding for the XML declaration from this property.
            /// </summary>
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }

        /// <summary>
        /// Builds the batch file (lote de RPS, ABRASF layout) of the group's ticket sales from the
        /// academy's data and each buyer's, and keeps it in the group (GROUP_XML), saving the group
        /// as given (a new Number included).
        /// </summary>
        public static void GenerateXml(TicketSaleGroup ticketSaleGroup, IDbTransaction transaction)
        {
            // When there is no academy row, an empty AcademyInfo is used, so the CNPJ and
            // municipal registration come out blank instead of throwing.
            var academyInfo = AcademyInfo.SelectAll(transaction).FirstOrDefault() ?? new AcademyInfo();
            var taxes = DataObjectRow.SelectSingle("SELECT FIRST 1 TICKET_SALE_TAXE, TICKET_SALE_SIMPLE FROM ACADEMY_INFO");
            // When there is no ACADEMY_INFO row, the rate is 0 and OptanteSimplesNacional becomes
            // 2.
            decimal aliquota = taxes != null ? DataConvert.ToDecimal(taxes["TICKET_SALE_TAXE"], 0, int.MaxValue) : 0;
            bool simple = taxes != null && DataConvert.ToInt32(taxes["TICKET_SALE_SIMPLE"], 0) > 0;

            // The batch header and every Prestador share this one instance, so the same CNPJ is
            // written in each place.
            var cnpj = new CpfCnpj { Cnpj = OnlyDigits(academyInfo.Cnpj) };
            // QuantidadeRps and ListaRps come from this same list, so they always agree; an empty
            // group gives 0 and an empty list.
            var sales = TicketSale.SelectByGroup(ticketSaleGroup.Id);

            var envio = new EnviarLoteRpsEnvio
            {
                xmlns = "http://www.abrasf.org.br/nfse.xsd",
                LoteRps = new LoteRps
                {
                    Id = "lote" + ticketSaleGroup.Number,
                    versao = "2.02",
                    NumeroLote = ticketSaleGroup.Number,
                    CpfCnpj = cnpj,
                    InscricaoMunicipal = academyInfo.CityRegister,
                    QuantidadeRps = sales.Count,
                    ListaRps = sales.Select(sale =>
                    {
                        // One Person and one Deal are loaded per sale, so the cost grows with the
                        // size of the group.
                        var person = new Person(sale.PersonId);
                        return new RpsExternal
                        {
                            InfDeclaracaoPrestacaoServico = new InfDeclaracaoPrestacaoServico
                            {
                                Id = "rps" + sale.Number,
                                Rps = new Rps
                                {
                                    IdentificacaoRps = new IdentificacaoRps { Numero = sale.Number, Serie = sale.Serial, Tipo = 1 },
                                    Emissao = sale.TicketSaleDate,
                                    Status = 1
                                },
                                CompetenciaValue = sale.TicketSaleDate,
                                Servico = new Servico
                                {
                                    Valores = new Valores { ValorServicos = sale.Amount, Aliquota = aliquota },
                                    IssRetido = "2",
                                    Discriminacao = new Deal(sale.DealId, transaction).Description,
                                    ExigibilidadeISS = 1
                                },
                                Prestador = new Prestador { CpfCnpj = cnpj, InscricaoMunicipal = academyInfo.CityRegister },
                                Tomador = new Tomador
                                {
                                    IdentificacaoTomador = new IdentificacaoTomador { CpfCnpj = new CpfCnpj { Cpf = OnlyDigits(person.Cpf) } },
                                    RazaoSocial = person.Name,
                                    Endereco = new EnderecoCompleto { Endereco = person.Address, Uf = person.State, Cep = OnlyDigits(person.Cep) },
                                    Contato = new Contato { Telefone = OnlyDigits(person.Phone), Email = person.Mail }
                                },
                                OptanteSimplesNacional = simple ? 1 : 2,
                                IncentivoFiscal = 2
                            }
                        };
                    }).ToList()
                }
            };

            var xml = new StringBuilder();
            using (var writer = new Utf8StringWriter(xml))
            {
                new XmlSerializer(typeof(EnviarLoteRpsEnvio)).Serialize(writer, envio);
            }

            // The XML is stored on the group as text. SaveXml later writes it as UTF-8, which
            // matches the encoding the declaration states.
            ticketSaleGroup.GroupXml = xml.ToString();
            // The transaction is set before Update so the save joins the caller's transaction, and
            // the caller commits or rolls back.
            ticketSaleGroup.Transaction = transaction;
            ticketSaleGroup.Update();
        }

        /// <summary>
        /// Asks where to save the group's batch file and writes it there.
        /// </summary>
        public static void SaveXml(long ticketSaleGroupId)
        {
            var ticketSaleGroup = new TicketSaleGroup(ticketSaleGroupId);
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = "Arquivo XML (*.xml)|*.xml";
                dlg.FileName = string.Format("lote_{0}.xml", ticketSaleGroup.Number);
                // If the user cancels, nothing is written.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Encoding.UTF8 writes a byte-order mark ahead of the text.
                    File.WriteAllText(dlg.FileName, ticketSaleGroup.GroupXml, Encoding.UTF8);
                }
            }
        }

        private static string OnlyDigits(string text)
        {
            // Null gives an empty string. "12.345.678/0001-90" becomes "12345678000190".
            // char.IsDigit also accepts non-ASCII Unicode digits.
            return new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
        }
    }
}
