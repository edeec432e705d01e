/*
 * Charges a stored card payment for one TEF transaction through a Cielo XML web service and
 * records the outcome on the transaction row. Process loads the row, and in MANUAL mode only marks
 * it with the approved status, without contacting the gateway. Otherwise it totals the linked
 * deals, reads merchant settings from TefString and decrypted card data from CustomerString,
 * serializes a RequisicaoTransacao to XML and posts it as the mensagem form field. It then parses
 * the reply as either a Transacao or an Erro, and saves each outcome through the same context
 * before returning the transaction.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Xml.Serialization;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using SoftwareERP.Lib.Util;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Specialized;
using ControlsLib.WebControls;

namespace Caldazo.Academy.Lib.Tef
{
    public class CieloTef
    {
        public TefTransaction Process(string mode, long tefTransactionId)
        {
            using (IntelliContext context = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities pc = context.Context;

                // First throws when no row has this id, so an unknown id ends the call with an
                // exception before anything is changed.
                TefTransaction tefTransaction = pc.TefTransactions.First(x => x.Id == tefTransactionId);

                if (mode == "MANUAL")
                {
                    // The manual path sets status 100, the same status a gateway approval sets
                    // below, and returns without computing the amount.
                    tefTransaction.Tid = "MANUAL";
                    tefTransaction.Status = 100;
                    pc.TefTransactions.Attach(tefTransaction);
                    pc.Entry(tefTransaction).State = System.Data.Entity.EntityState.Modified;
                    pc.SaveChanges();
                    return tefTransaction;
                }


                // The charge amount is the sum of Amount over the deals joined to this transaction
                // through RelDealTefTransaction, and it is also written back onto the transaction.
                var query = (from r in pc.RelDealTefTransaction
                              join d in pc.Deals on r.DealId equals d.Id
                              where (r.TefTransactionId == tefTransaction.Id)
                              select d.Amount);

                NameValueCollection items = new NameValueCollection();
                decimal Amount;

                Amount = DataConvert.ToDecimal(query.Sum(), 0);

                tefTransaction.Amount = Amount;

                NameValueCollection cobipartedata = SoftwareERP.Lib.Util.Convert.StringToCollection(tefTransaction.TefString, true);


                //Dados da Cielo
                string CieloID = cobipartedata["CieloID"];
                // The mode parameter is overwritten here, so from this point the endpoint choice
                // follows the Mode stored in TefString, not the caller's value.
                mode = cobipartedata["Mode"];
                string Chave = cobipartedata["Chave"];
                string Prefix = DataConvert.ToString(cobipartedata["Prefix"],"");

                
                //Dados do Cliente

                NameValueCollection customerdata = SoftwareERP.Lib.Util.Convert.StringToCollection(SoftwareERP.Lib.Security.RijnDaelEncryption.Decrypt(tefTransaction.CustomerString, AllThingsManager.CriptoKey), true);

                string cartao = customerdata["CARD_NUMBER"];
                string validade = customerdata["EXPIRATION"];
                string bandeira = customerdata["BRAND"];
                string cvv = customerdata["SECURITY_CODE"];

                //Cria a requisicao
                SoftwareERP.Lib.EcommerceCielo.RequisicaoTransacao requisicao = new SoftwareERP.Lib.EcommerceCielo.RequisicaoTransacao();
                requisicao.id = "1";
                requisicao.versao = "1.2.1";
                requisicao.DadosEc.chave = Chave;
                requisicao.DadosEc.numero = CieloID;

                requisicao.DadosPortador = new SoftwareERP.Lib.EcommerceCielo.DadosPortador();

                try
                {
                    // Any exception while converting the expiry or filling the card fields is
                    // swallowed, so the request is still built and sent with whatever card fields
                    // were set before the failure.
                    DateTime val = DataConvert.ToDateTime(validade);


                    requisicao.DadosPortador.numero = ControlsLib.Text.StringUtil.GetOnlyNumbers(cartao);
                    // The expiry is sent as year and month, e.g. a date in March 2027 becomes
                    // "202703".
                    requisicao.DadosPortador.validade = val.ToString("yyyyMM");
                    requisicao.DadosPortador.codigo_seguranca = cvv;
                }
                catch (Exception) { }

                requisicao.DadosPortador.indicador = "1";

                // The order number is the Prefix setting followed by the transaction id, e.g.
                // prefix "AC" and id 42 give "AC42".
                requisicao.DadosPedido.numero = string.Format("{0}{1}", Prefix, tefTransaction.Id);
                requisicao.DadosPedido.DataHora = tefTransaction.OrderDate;
                // Separators are stripped. With a culture that formats two decimals, 1234.5 shown
                // as "1,234.50" or "1.234,50" becomes "123450".
                requisicao.DadosPedido.valor = Amount.ToString("n").Replace(",", "").Replace(".", "");
                requisicao.DadosPedido.moeda = "986";
                requisicao.DadosPedido.idioma = "PT";
                requisicao.FormaPagamento.bandeira = bandeira.ToLower();
                requisicao.FormaPagamento.produto = "1";
                requisicao.FormaPagamento.parcelas = 1;

                requisicao.UrlRetorno = @"http://www.customer.example/CieloReturn.aspx?PurchaseVisanetID=" + tefTransaction.Id.ToString();
                requisicao.autorizar = 3; //(sem autenticacao)
                requisicao.capturar = true;



                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SoftwareERP.Lib.EcommerceCielo.RequisicaoTransacao), "http://ecommerce.cbmp.com.br");

                MemoryStream stream = new MemoryStream();
                xmlSerializer.Serialize(stream, requisicao);
                // Rewinding is needed so the StreamReader reads the whole serialized request
                // instead of an empty tail.
                stream.Position = 0;

                // The test endpoint is the default, and only a stored Mode of exactly "producao"
                // switches to the production endpoint.
                Uri url = new Uri("https://qasecommerce.cielo.com.br/servicos/ecommwsec.do");
   
                if (mode == "producao")
                {
                    url = new Uri("https://ecommerce.cbmp.com.br/servicos/ecommwsec.do");
                }
                
                StreamReader str = new StreamReader(stream);
                items["mensagem"] = str.ReadToEnd();
                str.Close();
                stream.Close();

                HttpMethods httpMethod = new HttpMethods();
                // These ServicePointManager settings are process-wide, so they also apply to later
                // HTTP connections elsewhere in the process.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                System.Net.ServicePointManager.DefaultConnectionLimit = 9999;
                string retorno = httpMethod.Post(HttpMethods.HttpPostMethodTypeEnum.walkr, url, items);
                //mensagem retorno from xml
                Encoding encodingXML = Encoding.GetEncoding("ISO-8859-1");

                MemoryStream streamResult = new MemoryStream(Encoding.Default.GetBytes(retorno));

                SoftwareERP.Lib.EcommerceCielo.Transacao result = new SoftwareERP.Lib.EcommerceCielo.Transacao();
                try
                {

                    XmlSerializer serializer = new XmlSerializer(typeof(SoftwareERP.Lib.EcommerceCielo.Transacao), "http://ecommerce.cbmp.com.br");
                    // A reply that does not deserialize as Transacao is read as an Erro document,
                    // and if that second read also fails the exception leaves Process.
                    result = (SoftwareERP.Lib.EcommerceCielo.Transacao)serializer.Deserialize(streamResult);

                }
                catch
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SoftwareERP.Lib.EcommerceCielo.Erro), "http://ecommerce.cbmp.com.br");
                    // The stream must be rewound because the failed Transacao attempt already
                    // consumed it.
                    streamResult.Position = 0;
                    SoftwareERP.Lib.EcommerceCielo.Erro erro = new SoftwareERP.Lib.EcommerceCielo.Erro();
                    erro = (SoftwareERP.Lib.EcommerceCielo.Erro)serializer.Deserialize(streamResult);
                    // The row was loaded by this context, so SaveChanges persists the error status
                    // and description without a further Attach.
                    tefTransaction.Status = 10;
                    tefTransaction.ErrorDescription = string.Format("Código:{0}  Mensagem:{1}", erro.codigo, erro.mensagem);
                    pc.SaveChanges();

                    return tefTransaction;
                }



                // Tid and the raw reply are stored before the status is decided, so they are saved
                // on approved and refused outcomes alike.
                tefTransaction.Tid = result.tid;
                tefTransaction.TransactionXML = retorno;

                
                // "FA" and any other non-numeric lr are recorded as refused.
                int lr;
                if (result.Autorizacao.lr != "FA" && int.TryParse(result.Autorizacao.lr, out lr))
                {
                    // Only lr values 0 and 3 count as approved. For example "05" parses to 5 and
                    // is recorded with status 10 and the code, lr and message.
                    if (lr == 3 || lr == 0)
                    {
                        tefTransaction.Status = 100;
                    }
                    else
                    {
                        tefTransaction.Status = 10;
                        tefTransaction.ErrorDescription = string.Format("Código:{0}  Lr:{1} Mensagem:{2}", result.Autorizacao.codigo,result.Autorizacao.lr, result.Autorizacao.mensagem);
                    }
                }
                else
                {
                    tefTransaction.Status = 10;
                    tefTransaction.ErrorDescription = string.Format("Código:{0}  Lr:{1} Mensagem:{2}", result.Autorizacao.codigo,result.Autorizacao.lr, result.Autorizacao.mensagem);
                }

                pc.TefTransactions.Attach(tefTransaction);
                // Marking the entry Modified makes SaveChanges write the row's columns, including
                // Amount, Tid, TransactionXML and the status.
                pc.Entry(tefTransaction).State = System.Data.Entity.EntityState.Modified;
                pc.SaveChanges();

                
                return tefTransaction;
            }


        }
    }
}
