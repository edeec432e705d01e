/*
 * Charges one or more deals to a stored credit card through a card-payment web service, in two
 * steps. CreateTefTransaction first deletes earlier unpaid links for the given deals and drops
 * deals already linked to a paid transaction. It then stores a new TefTransaction holding the
 * gateway settings and the encrypted card data, and links the remaining deals to it. Process loads
 * that record by id, sums the linked deals' amounts, builds an XML authorization request, posts it
 * and writes the outcome back onto the record. Status 0 marks a new record, 10 a refused or failed
 * charge, and 100 a paid one, which CreateTefTransaction relies on when it decides what to relink.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using ControlsLib.WebControls;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using SoftwareERP.Lib.EcommerceCielo;
using SoftwareERP.Lib.Security;
using Convert = SoftwareERP.Lib.Util.Convert;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    internal class TefService
    {
        /// <summary>
        /// Runs the charge for one stored transaction and returns the updated entity. A mode of
        /// "MANUAL" skips the gateway and only marks the record paid; any other value is replaced
        /// by the Mode setting read from TefString.
        /// </summary>
        public static TefTransaction Process(string mode, long tefTransactionId)
        {
            using(var context = AllThingsManager.Instance.GetIntelliContext())
            {
                var ctx = context.Context;

                // Get TefTransaction
                TefTransaction tid = ctx.TefTransactions.First(x => x.Id == tefTransactionId);

                if (mode == "MANUAL")
                {
                    tid.Tid = "MANUAL";
                    tid.Status = 100;
                    ctx.TefTransactions.Attach(tid);
                    ctx.Entry(tid).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return tid;
                }

                // The amount is not stored beforehand: it is the sum of Amount over every deal
                // linked through RelDealTefTransaction, so the deals linked by
                // CreateTefTransaction decide what is charged.
                var amountQuery = from r in ctx.RelDealTefTransaction
                                  join d in ctx.Deals
                                      on r.DealId equals d.Id
                                  where r.TefTransactionId == tid.Id
                                  select d.Amount;

                var sum = amountQuery.Sum();
                
                var parameters = new NameValueCollection();

                var amount = DataConvert.ToDecimal(sum);
                tid.Amount = amount;

                // TefString holds the gateway settings copied from a payment method, parsed with
                // the same helper that reads the card string below; CieloID, Mode, Chave and
                // Prefix are read from it.
                var br = Convert.StringToCollection(tid.TefString, true);
                StringCollection tid_tradedata = new StringCollection();

                var cieloID = br["CieloID"];
                // Producao | QA
                mode = br["Mode"];
                var chave = br["Chave"];
                var prefix = DataConvert.ToString(br["Prefix"]);

                // CustomerString is the encrypted BRAND/CARD_NUMBER/SECURITY_CODE/EXPIRATION
                // string written by CreateTefTransaction, decrypted with the same key before
                // parsing.
                br = Convert.StringToCollection(
                    RijnDaelEncryption.Decrypt(tid.CustomerString,
                                               AllThingsManager.CriptoKey), true);
                var cardNumber = br["CARD_NUMBER"];
                var expiration = br["EXPIRATION"];


                var brand = br["BRAND"];
                var securityCode = br["SECURITY_CODE"];
                // Criando requisição transação
                var requisicaoTransacao = new RequisicaoTransacao();
                requisicaoTransacao.id = "1";
                requisicaoTransacao.versao = "1.2.1";

                // Dados do EC
                requisicaoTransacao.DadosEc.chave = chave;
                requisicaoTransacao.DadosEc.numero = cieloID;

                // Dados do portador
                requisicaoTransacao.DadosPortador = new DadosPortador();
                try
                {
                    // Expiration is stored as MM/yyyy, so 07/2027 becomes validade 202707. If any
                    // step here throws, the remaining holder fields stay unset and the request is
                    // still built and sent.
                    var date = DataConvert.ToDateTime(expiration);
                    requisicaoTransacao.DadosPortador.numero = StringUtil.GetOnlyNumbers(cardNumber);
                    requisicaoTransacao.DadosPortador.validade = date.ToString("yyyyMM");
                    requisicaoTransacao.DadosPortador.codigo_seguranca = securityCode;
                }
                catch(Exception) {}

                requisicaoTransacao.DadosPortador.indicador = "1";
                // Dados do pedido
                requisicaoTransacao.DadosPedido.numero = string.Format("{0}{1}", prefix, tid.Id);
                requisicaoTransacao.DadosPedido.DataHora = tid.OrderDate;
                // The value is sent in cents with no separators: "n" gives two decimals, so 1234.5
                // formats as 1,234.50 under a culture using those separators, and removing commas
                // and dots leaves 123450.
                requisicaoTransacao.DadosPedido.valor = amount.ToString("n").Replace(",","").Replace(".","");
                requisicaoTransacao.DadosPedido.moeda = "986"; // Cod Moeda Real
                requisicaoTransacao.DadosPedido.idioma = "PT";

                // F.Pagamento
                requisicaoTransacao.FormaPagamento.bandeira = brand.ToLower();
                requisicaoTransacao.FormaPagamento.produto = "1";
                requisicaoTransacao.FormaPagamento.parcelas = 1;
                // url de retorno
                requisicaoTransacao.UrlRetorno =
                "http://www.fitclub.example/CieloReturn.aspx?PurchaseVisanetID=" +
                tid.Id;
                requisicaoTransacao.autorizar = 3;
                requisicaoTransacao.capturar = true;

                // The request is serialized under the gateway namespace into memory and read back
                // as text, which becomes the mensagem field of the form post.
                var serializer =
                new XmlSerializer(typeof (RequisicaoTransacao),
                                  "http://ecommerce.cbmp.com.br");
                var stream = new MemoryStream();
                serializer.Serialize(stream, requisicaoTransacao);
                stream.Position = 0;

                Uri url = new Uri("https://qasecommerce.cielo.com.br/servicos/ecommwsec.do");

                // Only a Mode setting of exactly "producao" switches to the production endpoint;
                // any other value, including a different letter case, keeps the test endpoint.
                if (mode == "producao")
                {
                    url = new Uri("https://ecommerce.cbmp.com.br/servicos/ecommwsec.do");                    
                }

                // Lendo os dados enviados
                StreamReader sr = new StreamReader(stream);

                parameters["mensagem"] = sr.ReadToEnd();

                // Fecha     
                sr.Close();
                stream.Close();


                HttpMethods t = new HttpMethods();
                var responseFromServer = t.Post(3, url, parameters);

                Encoding utf = Encoding.GetEncoding("ISO-8859-1");
                // The response text is turned back into bytes with the system default encoding so
                // it can be deserialized from a stream.
                var bytes = Encoding.Default.GetBytes(responseFromServer);

                MemoryStream ms = new MemoryStream(bytes);
                               
                // Captura resultado em objeto
                var transacao = new Transacao();
                // The response is first read as a Transacao; if that fails the stream is rewound
                // and read as an Erro, whose code and message are stored with status 10 before
                // returning early, without setting Tid or TransactionXML.
                try
                {
                    serializer =
                        new XmlSerializer(typeof (Transacao), "http://ecommerce.cbmp.com.br");
                    transacao = (Transacao)serializer.Deserialize(ms);
                }
                catch
                {
                    serializer = new XmlSerializer(typeof (Erro), "http://ecommerce.cbmp.com.br");
                    ms.Position = 0;
                    var erro = new Erro();
                    erro = (Erro) serializer.Deserialize(ms);
                    tid.Status = 10;
                    tid.ErrorDescription = string.Format("Código:{0}  Mensagem:{1}",erro.codigo, erro.mensagem);
                    ctx.SaveChanges();
                    return tid;
                }


                // Once a Transacao is parsed, the gateway tid and the raw response XML are kept on
                // the record whatever the authorization result.
                tid.Tid = transacao.tid;
                tid.TransactionXML = responseFromServer;

                // Return codes 0 and 3 are both treated as authorized and set status 100, which is
                // the value that makes a deal count as already paid. A non-numeric lr is refused.
                int lr;
                if (int.TryParse(transacao.Autorizacao.lr, out lr) && (lr == 3 || lr == 0))
                {
                    tid.Status = 100;
                }
                else
                {
                    tid.Status = 10;
                    tid.ErrorDescription = string.Format("Código:{0}  Lr:{1} Mensagem:{2}",transacao.Autorizacao.codigo, transacao.Autorizacao.lr,
                                                         transacao.Autorizacao.mensagem);
                }
                
                // Attaching and marking the entity Modified makes every column be written when
                // saved.
                ctx.TefTransactions.Attach(tid);
                ctx.Entry(tid).State = System.Data.Entity.EntityState.Modified;
                ctx.SaveChanges();
                ctx.SaveChanges();
                return tid;
            }
        }

        /// <summary>
        /// Prepares a transaction for the given deals and the card personCreditCardId inside one
        /// database transaction and returns its new id, or 0 when any step throws and the work is
        /// rolled back.
        /// </summary>
        public static long CreateTefTransaction(List<Deal> deals, long personCreditCardId)
        {
            var creditCardTefId = 0L;
            using (var context = AllThingsManager.Instance.GetIntelliContext())
            {
                using (var transaction = context.Context.Database.BeginTransaction())
                {
                    var dealIds = deals.Select(x => x.Id).ToArray();
                    try
                    {
                        // Links from these deals to transactions whose status is not 100 are
                        // marked for deletion, so each deal ends up linked only to the new record;
                        // the deletes reach the database with the first SaveChanges below.
                        var invalidTefTransactionRelations = from rdtt in context.Context.RelDealTefTransaction
                                                             join tt in context.Context.TefTransactions
                                                                 on rdtt.TefTransactionId equals tt.Id
                                                             where
                                                                 dealIds.Any(x => x == rdtt.DealId)
                                                                 &&
                                                                 tt.Status != 100
                                                             select rdtt;

                        invalidTefTransactionRelations.ForeachWithRetry(x =>
                        {
                            context.Context.RelDealTefTransaction.Attach(x);
                            context.Context.Entry(x).State = System.Data.Entity.EntityState.Deleted;
                        }, 3);

                        // Deals already linked to a paid transaction are removed from the list so
                        // they are not charged again; if that leaves the list empty, First throws
                        // and the method returns 0.
                        var processedIds = (from rdtt in context.Context.RelDealTefTransaction
                                            join tt in context.Context.TefTransactions
                                                on rdtt.TefTransactionId equals tt.Id
                                            where
                                                dealIds.Any(x => x == rdtt.DealId)
                                                &&
                                                tt.Status == 100
                                            select rdtt.DealId).ToArray();

                        deals =
                            deals.Where(x => !processedIds.Any(y => y == x.Id))
                                 .ToList();

                        TefTransaction tefTransaction = new TefTransaction();

                        var firstDeal = deals.First();

                        // Gateway settings are taken from the first remaining deal's payment
                        // method and apply to every deal in this charge.
                        var paymentMethod =
                            context.Context.PaymentMethods.First(x => x.Id == firstDeal.PaymentMethodId);

                        tefTransaction.TefString = paymentMethod.TefString;

                        var personCreditCard =
                            context.Context.PersonCreditCards.First(x => x.Id == personCreditCardId);

                        // Card number and code are stored encrypted on the card record; they are
                        // decrypted here and re-encrypted together as one string so Process can
                        // read them from the transaction alone.
                        var cardNumber = RijnDaelEncryption.Decrypt(personCreditCard.CardNumber,
                                                                    AllThingsManager.CriptoKey);

                        var securityCode = RijnDaelEncryption.Decrypt(personCreditCard.SecurityCode,
                                                                      AllThingsManager.CriptoKey);

                        // Expiration month and year are joined as month/year and written back as
                        // MM/yyyy when parsed that way, e.g. 7 and 2027 give 07/2027.
                        var customerInfo =
                            string.Format("BRAND={0}&CARD_NUMBER={1}&SECURITY_CODE={2}&EXPIRATION={3}",
                                          GetBrandString(personCreditCard.CreditCardBrand),
                                          cardNumber,
                                          securityCode,
                                          DataConvert.ToDateTime(personCreditCard.ExpirationMonth + "/" +
                                                                 personCreditCard.ExpirationYear)
                                                      .ToString("MM/yyyy"));

                        tefTransaction.OrderDate = DateTime.Now;

                        tefTransaction.CustomerString = RijnDaelEncryption.Encrypt(customerInfo,
                                                                                   AllThingsManager.CriptoKey);

                        // A new record starts with status 0 and Tid "MANUAL"; Process replaces
                        // these once the charge is run.
                        tefTransaction.Status = 0;
                        tefTransaction.Tid = "MANUAL";
                        context.Context.TefTransactions.Attach(tefTransaction);
                        context.Context.Entry(tefTransaction).State = System.Data.Entity.EntityState.Added;
                        // Saving here gives the new record its generated Id, which the link rows
                        // below need.
                        context.Context.SaveChanges();
                        deals.ForEach(x =>
                        {
                            var deal = x;
                            RelDealTefTransaction relDealTefTransaction = new RelDealTefTransaction();

                            relDealTefTransaction.DealId = deal.Id;
                            relDealTefTransaction.TefTransactionId = tefTransaction.Id;
                            context.Context.RelDealTefTransaction.Attach(relDealTefTransaction);
                            context.Context.Entry(relDealTefTransaction).State =
                                System.Data.Entity.EntityState.Added;
                        });

                        // The links, the new record and the earlier deletes become permanent only
                        // on Commit; an exception before that rolls all of them back.
                        context.Context.SaveChanges();
                        transaction.Commit();
                        creditCardTefId = tefTransaction.Id;
                    }
                    catch (Exception exc)
                    {
                        transaction.Rollback();
                        return 0L;
                    }
                }
            }

            return creditCardTefId;
        }

        /// <summary>
        /// Maps the stored brand number to the code sent to the gateway: "amex" for Amex, otherwise
        /// the enum's description in upper case, which Process lower-cases before sending.
        /// </summary>
        private static string GetBrandString(short creditCardBrand)
        {
            switch ((EnumCreditCardBrand)creditCardBrand)
            {
                case EnumCreditCardBrand.Amex:
                    return "amex";
                default:
                    {
                        return ((EnumCreditCardBrand)creditCardBrand)
                            .GetDescription().ToUpper();
                    }
            }
        }
    }
}
