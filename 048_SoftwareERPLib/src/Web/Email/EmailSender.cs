/*
 * Builds and dispatches customer notification emails for purchases, licenses and electronic
 * invoices. Messages either go out at once through SimpleSend, which connects to SMTP on port 587
 * with a login and reports success as a bool, or are queued by SendOutbox as an OutboxMail row.
 * The purchase and license notices load Customer, Company and Product records, fill Portuguese
 * templates with string.Format, and embed links whose KEY parameter is an ID or license data
 * encrypted with RijnDaelEncryption and URL-encoded. The static flag mblnSendCopyToRenmero is
 * state shared by every SimpleSend call.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;
using System.Net.Security;
using System.Net.Mime;
using System.Security.Cryptography;
using SoftwareERP.Lib.DataObjects;
using ControlsLib.WebControls;
using System.Data;
using System.Text.RegularExpressions;
using SoftwareERP.Lib.Security;
using System.IO;
using NfeLib;


namespace SoftwareERP.Lib.Web.Email
{
    public class EmailSender
    {
        /// <summary>
        /// Static switch read on every SimpleSend; while true, each outgoing message also carries a
        /// fixed management address in CC, for all callers in the process at once.
        /// </summary>
        public static bool mblnSendCopyToRenmero = false;

        /// <summary>
        /// Delegates to SimpleSend with no attachments and discards its bool result, so a failed
        /// delivery is not reported to the caller.
        /// </summary>
        public static void Send(string strEmailTo, string strEmailFrom, string strSubject, string strBody)
        {
            SimpleSend(strEmailTo, strEmailFrom, strSubject, strBody);
        }

        /// <summary>
        /// Queues the message instead of sending it, so this returns once Insert has written the
        /// OutboxMail row. Any exception from Insert reaches the caller, which is why the purchase
        /// and license notices wrap this call in an empty catch.
        /// </summary>
        public static void SendOutbox(string strEmailTo, string strEmailFrom, string strSubject, string strBody)
        {
            OutboxMail objOutbox = new OutboxMail();
            objOutbox.MailTo = strEmailTo;
            objOutbox.MailFrom = strEmailFrom;
            objOutbox.Content = strBody;
            objOutbox.Subject = strSubject;
            objOutbox.Insert();
        }

        public static void SimpleSend(string strEmailTo, string strEmailFrom, string strSubject, string strBody)
        {
            SimpleSend(strEmailTo, strEmailFrom, strSubject, strBody, new string[] { });
        }

        /// <summary>
        /// Sends synchronously and returns true only when SmtpClient.Send completed; any exception
        /// from address parsing, attachment loading or delivery is caught and becomes false.
        /// strEmailTo may hold several addresses separated by ';': the first becomes To and the
        /// rest become CC, e.g. "A;B;C" gives To A and CC B and C. strAttachList holds file paths
        /// opened as attachments.
        /// </summary>
        public static bool SimpleSend(string strEmailTo, string strEmailFrom, string strSubject, string strBody, string[] strAttachList)
        {
            MailMessage message = null;
            try
            {
                MailAddress from = new MailAddress(strEmailFrom);
                string[] strDestArr = strEmailTo.Split(';');
                // A null strEmailTo fails at Split and an empty one fails when the address is
                // parsed; both end in the catch and return false.
                MailAddress to = new MailAddress(strDestArr[0]);

                message = new MailMessage(from, to);
                //separando os destinatários caso exista mais de um
                for (int i = 1; i < strDestArr.Length; i++)
                {
                    // A trailing ';' produces an empty entry here, and adding it throws, so the
                    // whole send returns false.
                    message.CC.Add(strDestArr[i]);
                }
                if (mblnSendCopyToRenmero)
                {
                    message.CC.Add("gerencia@contoso.example");
                }

                message.Subject = strSubject;
                message.Body = strBody;

                foreach (string strAttach in strAttachList)
                {
                    message.Attachments.Add(new Attachment(strAttach));
                }

                // The host comes from an environment variable, falling back to a built-in name
                // when the variable is unset.
                SmtpClient client = new SmtpClient(Environment.GetEnvironmentVariable("CALDAZO_SMTP_HOST") ?? "smtp.contoso.example");
                client.Port = 587;

                // Include credentials if the server requires them.
                NetworkCredential SMTPUserInfo = new NetworkCredential("info@contoso.example", Environment.GetEnvironmentVariable("SMTP_PASSWORD"));
                // Must come before the Credentials assignment: setting UseDefaultCredentials
                // replaces the client's credentials (false clears them), so swapping the two lines
                // would send without the login.
                client.UseDefaultCredentials = false;
                client.Credentials = SMTPUserInfo;
                client.Send(message);
            }
            catch (Exception ex)
            {
                ex.ToString();
                return false;
            }
            finally
            {
                if (message != null)
                {
                    // Disposing the message also disposes its attachments, releasing their file
                    // handles so callers such as SendTicketSaleEmail can delete the files
                    // afterwards.
                    message.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Reads four random bytes as an unsigned 32-bit integer and keeps the last six decimal
        /// digits, zero-padded; e.g. 4294967295 % 1000000 = 967295 gives "967295", and 42 gives
        /// "000042".
        /// </summary>
        private static string CreateTemporaryPassword()
        {
            byte[] bytRandom = new byte[4];
            using (RNGCryptoServiceProvider objRandom = new RNGCryptoServiceProvider())
            {
                objRandom.GetBytes(bytRandom);
            }
            return (BitConverter.ToUInt32(bytRandom, 0) % 1000000).ToString("000000");
        }

        /// <summary>
        /// Emails the customer's stored password to their address, generating a six-digit one first
        /// only when the field is empty; Update runs in both cases, so a generated value is saved
        /// before it is mailed.
        /// </summary>
        public static void SendPassword(long lngCustomerID)
        {
            Customer objCustomer = new Customer(lngCustomerID);
            if (objCustomer.Password == string.Empty)
            {
                objCustomer.Password = CreateTemporaryPassword();
            }
            objCustomer.Update();
            //enviando o email
            string strBody = string.Format(@"
{0},

Conforme solicitado, sua senha é : {1}

Att,
Equipe Contoso Sistemas
                            ", objCustomer.Name, objCustomer.Password);
            EmailSender.Send(objCustomer.Email, "info@contoso.example", "Solicitação de senha", strBody);
        }

        /// <summary>
        /// Tells the license owner that someone asked to register a machine; the requester's name,
        /// email, free text and the approval URL are inserted as given, and the sender is the
        /// product's company address.
        /// </summary>
        public static void SendRequestEnableMachineLicense(long lngCustomerID, long lngProductID, string strEnableMachineLicenseUrl, string strName, string strEmail, string strInfo)
        {
            Customer objCustomer = new Customer(lngCustomerID);
            Product objProduct = new Product(lngProductID);
            Company objCompany = new Company(objProduct.CompanyId);
            //enviando o email
            string strBody = string.Format(@"
{0},

Foi solicitado uma liberação de registro de máquina em sua licença do software  : {1}

Nome do solicitante : {2}
Email do solicitante : {3}
Informações adicionais : {4}

Caso queria liberar a instalação em sua licença  clique no link abaixo :

{5}



Att,
Equipe {6}
                            ", objCustomer.Name, objProduct.Name, strName, strEmail, strInfo, strEnableMachineLicenseUrl, objCompany.Name);
            EmailSender.Send(objCustomer.Email, objCompany.Email, "Solicitação de liberação de licença", strBody);
        }

        /// <summary>
        /// The subject and part of the body come from per-product fields, so each product can
        /// customise its release notice.
        /// </summary>
        internal static void SendLicenseRelease(RelPurchaseProduct objRelPurchaseProduct, Customer objCustomer, Company objCompany)
        {
            Product objProduct = new Product(objRelPurchaseProduct.ProductID);
            string strBody = string.Format(@"
{0},

Já foram liberadas as suas licenças do software {1}.

{2}
Att,
Equipe Contoso Sistemas
                            ", objCustomer.Name, objProduct.Name, objProduct.ReleaseLicenseEmailContent);
            EmailSender.Send(objCustomer.Email, objCompany.Email, objProduct.ReleaseLicenseEmailSubject, strBody);
        }

        /// <summary>
        /// Reminds the buyer of a purchase that was started but not finished, with payment and
        /// cancel links. Nothing is sent when the gross TotalValue is zero or negative; the
        /// discount is not part of that check, so TotalValue 100 with Discount 100 is still mailed
        /// with a total of 0.
        /// </summary>
        internal static void SendEmailToInclompletePurchases(Purchase objPurchase)
        {
            Company objCompany = new Company(objPurchase.CompanyID);
            string strUrlPayment = GetPaymentUrl(objPurchase.ID);
            string strUrlCancelPurchase = GetCancelPurchaseUrl(objPurchase.ID);
            string strName = string.Empty;
            string strProductList = string.Empty;
            string strPassword = string.Empty;
            string strTotal = string.Empty;
            //Formatando a url com a chave key

            string strKey = RijnDaelEncryption.Encrypt(objPurchase.ID.ToString(), Constants.CSTR_CRYPTO_KEY);
            // The displayed total is net of discount and uses the "n" format (group separators,
            // two decimals) of the current culture; e.g. 150 - 20 shows as 130.00 or 130,00
            // depending on culture.
            decimal dblTotal = objPurchase.TotalValue - objPurchase.Discount;
            strTotal = dblTotal.ToString("n");
            if (objPurchase.TotalValue <= 0)
            {
                return;
            }
            // A purchase without a customer gets a generic greeting and an empty password line;
            // with a customer, a missing password is generated and saved, and the {3} placeholder
            // carries it into the body.
            if (objPurchase.CustomerID > 0)
            {
                Customer objCustomer = new Customer(objPurchase.CustomerID);
                strName = objCustomer.Name;
                //se não tiver uma senha no cadastro do cliente
                if (objCustomer.Password == string.Empty)
                {
                    objCustomer.Password = CreateTemporaryPassword();
                }
                objCustomer.Update();
                strPassword = "\r\nSua senha de acesso ao nosso sistema é: "+objCustomer.Password+"\r\n";
            }
            else
            {
                strName = "Prezado Cliente";
            }
            //Montando os produtos associados a essa venda
            DataSet objDataSet = RelPurchaseProduct.SelectByPurchaseID(objPurchase.ID);
            DataRowCollection objDataRow = objDataSet.Tables[0].Rows;
            foreach (DataRow rowDataRow in objDataRow)
            {
                strProductList += rowDataRow["product_name"].ToString() + "\r\n";
            }
            // Placeholder {6} is "s" when more than one product row exists, pluralising the
            // product wording; {4} is the payment link and {7} the cancel link.
            string strBody = string.Format(@"
{0},

Foi iniciado em nosso site um processo de compra do{6} seguinte{6} produto{6} de nossa empresa :

{1}

O valor total do seu pedido foi : R$ {2}

Por provável motivo técnico não foi possível finalizar seu pedido.
Caso queira terminar compra basta clicar no link abaixo :

{4}
{3}
Caso queira cancelar seu pedido clique no link abaixo :

{7}

A liberação de seus programas é imediata a confirmação do pagamento.
Nossa empresa se sente honrada em tê-lo como cliente, queremos pedir desculpas por eventuais transtornos e ficamos a disposição para esclarecimentos de dúvidas através do atendimento On Line e telefones de nosso site: http://www.contoso.example

Att,
Equipe {5}
                            ", strName, strProductList, strTotal, strPassword, strUrlPayment, objCompany.Name, objDataRow.Count > 1 ? "s" : "", strUrlCancelPurchase);
            try
            {
                // Sends to the purchase's StartEmail rather than a customer record, so the
                // reminder works even when CustomerID is zero; queue failures are swallowed.
                EmailSender.SendOutbox(objPurchase.StartEmail, objCompany.Email, "Finalização de processo de compra", strBody);
            }
            catch
            {
            }
        }

        public static string GetPaymentUrl(long objPurchaseID)
        {
            //Formatando a url com a chave key

            string strKey = RijnDaelEncryption.Encrypt(objPurchaseID.ToString(), Constants.CSTR_CRYPTO_KEY);
            string strUrl = HttpUtil.GetApplicationUrl() + "../Store/Payment.aspx?KEY=" + System.Web.HttpUtility.UrlEncode(strKey);

            Uri uri = new Uri(strUrl);
            string strUrlWithKey = uri.AbsoluteUri;
            return strUrlWithKey;
        }

        /// <summary>
        /// Same construction as GetPaymentUrl but targeting the purchase-cancel page.
        /// </summary>
        private static string GetCancelPurchaseUrl(long objPurchaseID)
        {
            //Formatando a url com a chave key

            string strKey = RijnDaelEncryption.Encrypt(objPurchaseID.ToString(), Constants.CSTR_CRYPTO_KEY);
            string strUrl = HttpUtil.GetApplicationUrl() + "../Store/CancelPurchase.aspx?KEY=" + System.Web.HttpUtility.UrlEncode(strKey);

            Uri uri = new Uri(strUrl);
            string strUrlWithKey = uri.AbsoluteUri;
            return strUrlWithKey;
        }

        /// <summary>
        /// Reminds a customer whose order still awaits payment, with payment and cancel links. It
        /// returns without sending when the purchase has no product rows, or when the joined
        /// product list contains one specific product string.
        /// </summary>
        internal static void SendEmailToWaitingPayment(Purchase objPurchase)
        {
            Company objCompany = new Company(objPurchase.CompanyID);
            string strUrlPayment = GetPaymentUrl(objPurchase.ID);
            string strUrlCancelPurchase = GetCancelPurchaseUrl(objPurchase.ID);
            string strProductList = string.Empty;
            string strTotal = string.Empty;
            //Formatando a url com a chave key

            string strKey = RijnDaelEncryption.Encrypt(objPurchase.ID.ToString(), Constants.CSTR_CRYPTO_KEY);
            decimal dblTotal = objPurchase.TotalValue - objPurchase.Discount;
            strTotal = dblTotal.ToString("n");
            Customer objCustomer = new Customer(objPurchase.CustomerID);
            //Montando os produtos associados a essa venda
            DataSet objDataSet = RelPurchaseProduct.SelectByPurchaseID(objPurchase.ID);
            DataRowCollection objDataRow = objDataSet.Tables[0].Rows;
            foreach (DataRow rowDataRow in objDataRow)
            {
                strProductList += rowDataRow["product_name"].ToString() + "\r\n";
            }
            //Verificando se existe ao menos 1 programa
            if (objDataRow.Count == 0)
            {
                return;
            }
            // The whole joined list is lower-cased and searched, so a match in any single product
            // name suppresses the email for the entire purchase.
            if (strProductList.ToLower().IndexOf("intellibody") >= 0)
            {
                return;
            }
            string strBody = string.Format(@"
{0},

Verificamos que fez um pedido em nosso site do{5} seguinte{5} produto{5} de nossa empresa :

{1}

O valor total do seu pedido foi : R$ {2}

Ainda não confirmamos o pagamento.
Caso queira emitir um boleto ou escolher outra forma de pagamento, poderá fazer pelo link abaixo :

{3}

Caso queira cancelar seu pedido, clique no link abaixo :

{6}

A liberação de seus programas é imediata a confirmação do pagamento.
Caso esteja desistindo dessa compra, seu pedido será cancelado automaticamente, não é necessário entrar em contato conosco.
Caso esteja com dificuldades pra efetuar o pagamento entre em contato e iremos ajudá-lo.
Nossa empresa se sente honrada em tê-lo como cliente, queremos pedir desculpas por eventuais transtornos e ficamos a disposição para esclarecimentos de dúvidas através do atendimento On Line e telefones de nosso site: http://www.contoso.example

Att,
Equipe {4}
                            ", objCustomer.Name, strProductList, strTotal, strUrlPayment, objCompany.Name, objDataRow.Count > 1 ? "s" : "", strUrlCancelPurchase);
            try
            {
                // The subject ends with the company name; failures of the queue insert are
                // ignored.
                EmailSender.SendOutbox(objCustomer.Email, objCompany.Email, "Compras pela internet - " + objCompany.Name, strBody);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Downloads the invoice XML, saves it in the temp folder, renders the DANFE PDF from it
        /// and emails both as attachments. On success CustomerNotified becomes 1; on failure Tries
        /// is incremented, and once it exceeds three the invoice is marked notified anyway, e.g.
        /// Tries 3 becomes 4 and the flag is set. Download or PDF errors throw before Tries
        /// changes. The temp files are deleted on both paths, with delete errors ignored.
        /// </summary>
        public static bool SendTicketSaleEmail(TicketSale objTicketSale, string strFileDir)
        {
            Company objCompany = new Company(objTicketSale.CompanyID);
            Customer objCustomer = new Customer(objTicketSale.CustomerID);
            string strSubject = "Nota Fiscal Eletrônica Nro " + objTicketSale.Number + " de " + objCompany.Name;

            // The links use XmlPath and the same path with ".xml" replaced by ".pdf" for the
            // DANFE; {3} is the invoice date as dd/MM/yyyy.
            string strBody = string.Format(@"Prezado Cliente,   

    Estamos enviando nesse email a nota fiscal emitida em {3} referente a compra de serviços ou mercadorias de nossa empresa.

    Caso esteja com dificuldades para acessar os anexos. Poderá acessar seus arquivos nos seguintes links :
        
    XML da nota : {0}

    DANFE       : {1}

    Atenciosamente,

    {2}", "http://www.contoso.example/ore/TicketSaleStore/" + objTicketSale.XmlPath, "http://www.contoso.example/ore/TicketSaleStore/" + objTicketSale.XmlPath.Replace(".xml", ".pdf"), objCompany.Name, objTicketSale.TicketSaleDate.ToString("dd/MM/yyyy"));

            string[] strLocalBackupList = new string[2];
            // Captures everything after the last '/', i.e. the file name; e.g. "a/b/nota.xml"
            // gives "nota.xml".
            Regex r = new Regex(@"(?<name>[^\/]*$)");

            string strXmlName = r.Match(objTicketSale.XmlPath).Groups["name"].ToString();

            string tempFilePath = System.IO.Path.GetTempPath();

            WebClient wc = new WebClient();

            // The download base URL comes from an environment variable with a built-in fallback;
            // download and save finish before any email is attempted.
            TicketSaleMaker.SaveLocalBackup(tempFilePath, strXmlName, wc.DownloadString((Environment.GetEnvironmentVariable("CALDAZO_TICKETSALE_STORE_URL") ?? "http://www.contoso.example/ore/ticketsalestore/") + objTicketSale.XmlPath));

            //Depois que baixou e gravou o xml, agora gera o pdf (danfe)
            string strXmlFileName = tempFilePath + strXmlName;

            // GetTempPath ends with a directory separator, so the plain concatenation above yields
            // the path of the file just saved, from which the DANFE is generated.
            string strDanfeFileName = TicketSaleMaker.CreateNfeDanfe(strXmlFileName);
            strLocalBackupList[0] = strXmlFileName;
            strLocalBackupList[1] = strDanfeFileName;

            // FinancialEmail is preferred; a converted value shorter than three characters counts
            // as absent, and the general Email is used instead.
            string strEmailTo = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(objCustomer.FinancialEmail, "");
            if (strEmailTo.Length < 3)
            {
                strEmailTo = objCustomer.Email;
            }


            if (EmailSender.SimpleSend(strEmailTo, objCompany.Email, strSubject, strBody, strLocalBackupList))
            {

                // The attachment files can be deleted after this because SimpleSend has already
                // disposed the message and released them.
                objTicketSale.CustomerNotified = 1;
                objTicketSale.Update();

                //deletando o arquivo que foi gerado ao criar o xml
                foreach (string strFile in strLocalBackupList)
                {
                    try
                    {
                        File.Delete(strFile);
                    }
                    catch
                    {
                    }
                }
                return true;
            }
            //caso tenha dado erro no envio do email soma +1 na tentiativa
            objTicketSale.Tries += 1;
            // After more than three failed sends, the invoice is flagged as notified even though
            // no email reached the customer.
            if (objTicketSale.Tries > 3)
            {
                objTicketSale.CustomerNotified = 1;
            }
            objTicketSale.Update();
            //deletando o arquivo que foi gerado ao criar o xml
            foreach (string strFile in strLocalBackupList)
            {
                try
                {
                    File.Delete(strFile);
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the customer to fill in missing data so the invoice can be issued, linking to a
        /// form keyed by the encrypted purchase ID. The same message also goes to the purchase's
        /// vendor when that vendor's ID is above zero; both sends ignore the SimpleSend result.
        /// </summary>
        public static void SendTicketSaleProblem(long lngPurchaseID, string strDados)
        {
            Purchase objPurchase = new Purchase(lngPurchaseID);
            Vendor objVendor = new Vendor(objPurchase.VendorID);
            Company objCompany = new Company(objPurchase.CompanyID);
            Customer objCustomer = new Customer(objPurchase.CustomerID);


            //Formatando a url com a chave key
            string strKey = RijnDaelEncryption.Encrypt(objPurchase.ID.ToString(), Constants.CSTR_CRYPTO_KEY);
            string strUrl = "http://www.contoso.example/ore/Store/TicketSale/UpdateCustomerData.aspx?KEY=" + System.Web.HttpUtility.UrlEncode(strKey);

            string strSubject = "Nota Fiscal Eletrônica  de " + objCompany.Name;

            string strBody = string.Format(@"Prezado Cliente {0},   

    Estamos enviando nesse email porque estamos tendo problemas para emitir a nota fiscal do pedido {4} feito em {1} referente a compra de serviços ou mercadorias de nossa empresa.

    Precisamos que entre nesse formulario e preencha os dados que estão faltando :
   
     {2}


    Atenciosamente,

    Carlos Pereira
    Sócio-Gerente
    {3}", objCustomer.Name, objPurchase.PurchaseDate.ToString("dd/MM/yyyy"), strUrl, objCompany.Name, lngPurchaseID);

            string strEmailTo = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(objCustomer.FinancialEmail, "");
            if (strEmailTo.Length < 3)
            {
                strEmailTo = objCustomer.Email;
            }
            EmailSender.SimpleSend(strEmailTo, "gerencia@contoso.example", strSubject, strBody);
            if (objVendor.ID > 0)
            {
                EmailSender.SimpleSend(objVendor.Email, "gerencia@contoso.example", strSubject, strBody);
            }
        }

        /// <summary>
        /// Warns about a license that expires in the future or already expired: a date after now
        /// uses the "irá vencer" wording, otherwise "venceu", so an equal timestamp counts as
        /// expired. Renewal and cancel links follow.
        /// </summary>
        public static void SendEmailLicensesCloseToExpiration(License objLicense)
        {
            Product objProduct = new Product(objLicense.ProductID);
            Company objCompany = new Company(objProduct.CompanyId);
            Customer objCustomer = new Customer(objLicense.CustomerID);
            string strExpirationMessage = string.Empty;
            if (objLicense.ExpirationDate > DateTime.Now)
            {
                strExpirationMessage = string.Format("irá vencer em {0}", objLicense.ExpirationDate.ToString("dd/MM/yyyy"));
            }
            else
            {
                strExpirationMessage = string.Format("venceu em {0}", objLicense.ExpirationDate.ToString("dd/MM/yyyy"));
            }
            string strBody = string.Format(@"
{0},

A licença do programa {1} {2} :

Você pode renovar sua licença clicando no link abaixo :

{3}

Caso queira cancelar seu pedido clique no link abaixo :

{4}

A após a renovação sua licença é expandida não perdendo dias restantes, quando houverem.
Nossa empres ase  sente honrada em tê-lo como cliente,  ficamos a disposição para esclarecimentos de dúvidas através do atendimento On Line e telefones de nosso site: http://www.contoso.example

Att,
Equipe {5}
                            ", objCustomer.Name, objProduct.Name, strExpirationMessage, GetRenewLicenseUrl(objLicense, objCompany.ID, objCustomer.Email), GetCancelLicenseUrl(objLicense, objCompany.ID, objCustomer.Email), objCompany.Name);
            try
            {
                // Loads the customer a second time only for the address; the message is queued and
                // queue errors are ignored.
                EmailSender.SendOutbox(new Customer(objLicense.CustomerID).Email, objCompany.Email, "Aviso de renovação de licença", strBody);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The cancel link is built from the ORE domain constant, with ProductID as argument {0},
        /// CompanyID as {1} and the encrypted license ID as Key.
        /// </summary>
        private static string GetCancelLicenseUrl(License objLicense, long lngCompanyID, string strEmail)
        {
            string strUrl = string.Format(Constants.CSTR_ORE_DOMAIN + @"/Store/CancelLicense.aspx?CompanyID={1}&ProductID={0}&Key={2}", objLicense.ProductID, lngCompanyID, System.Web.HttpUtility.UrlEncode(RijnDaelEncryption.Encrypt(objLicense.ID.ToString(), Constants.CSTR_CRYPTO_KEY)));
            return strUrl;
        }

        /// <summary>
        /// The renewal Key encrypts the query string from MakeLicenseString, so the target page
        /// receives the email, security key and product data inside one encrypted parameter.
        /// </summary>
        private static string GetRenewLicenseUrl(License objLicense, long lngSellerCompanyID, string strEmail)
        {
            string strUrl = string.Format(Constants.CSTR_ORE_DOMAIN + @"/Store/StartProcess.aspx?CompanyID={1}&ProductID={0}&Key={2}", objLicense.ProductID, lngSellerCompanyID, System.Web.HttpUtility.UrlEncode(RijnDaelEncryption.Encrypt(MakeLicenseString(objLicense, strEmail), Constants.CSTR_CRYPTO_KEY)));
            return strUrl;
        }

        /// <summary>
        /// Produces "email=…&amp;SecurityKey=…&amp;productid=…&amp;" followed by LicenseParams,
        /// using the first installed copy's SecurityKey; with no installations it returns an empty
        /// string. Email and key are URL-encoded, while LicenseParams is appended as stored.
        /// </summary>
        private static string MakeLicenseString(License objLicense, string strEmail)
        {
            List<LicenseInstalled> objLicenseInstalledList = LicenseInstalled.SelectByLicense(objLicense.ID);
            string strData = string.Empty;
            if (objLicenseInstalledList.Count > 0)
            {
                strData = string.Format("email={0}&SecurityKey={1}&productid={2}&{3}", System.Web.HttpUtility.UrlEncode(strEmail), System.Web.HttpUtility.UrlEncode(objLicenseInstalledList[0].SecurityKey), objLicense.ProductID, objLicense.LicenseParams);
            }
            return strData;
        }
        
    }
}
