/*
 * Drains queued e-mail and SMS records, rate limited per sending account, from repeated idle calls
 * to DoProcess on the shared singleton. About once a minute it first checks that the registry
 * switch is on and that the machine is a background server but not a support computer. It then
 * builds the automatic mails and sends the registry's default account queue (contact id 0). Next
 * it sends each AcademyContact's queue with that contact's SMTP settings, then the SMS queue
 * through an HTTP API. Finally it deletes mail records older than six months. Each sender sizes
 * its batch from the time since its last send and records the outcome on every record it tries.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Web;

using Caldazo.Academy.Lib.AutomaticMail;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using SoftwareERP.Lib.Security;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class SendMailIdleProcess : SingletonPattern<SendMailIdleProcess>, IIdleProcess
    {
        /// <summary>
        /// MinValue makes the first call due at once.
        /// </summary>
        private DateTime _dtNextVerify = DateTime.MinValue;
        private DateTime _lastSendMail = DateTime.Now;
        /// <summary>
        /// In-memory time of the last SMS batch; it starts at construction time and replaces the
        /// stored last send date whenever it is later.
        /// </summary>
        private DateTime _lastSendSms = DateTime.Now;

        public void DoProcess()
        {
            if (_dtNextVerify >= DateTime.Now)
            {
                return;
            }
            if (!SingletonPattern<AppRegistry>.Instance.SendMailIdleProcessOn)
            {
                return;
            }
            // Any failure aborts the rest of this pass and is reported at low level.
            try
            {
				if (AllThingsManager.Instance.IsBackgroundServer() && !AllThingsManager.Instance.IsSupportComputer())
				{
					Trace.WriteLine("Fazendo emails automaticos...");
					AutomaticMailManager.Instance.MakeAutomaticMails();
					Trace.WriteLine("Conseguiu fazer... Tentando mandar");
					// null selects the registry's own account, whose queue is read with contact id
					// 0.
					SendMails(null);
					Trace.WriteLine("Mandou...");
					AcademyContact.SelectAll().ForEach(SendMails);
					Trace.WriteLine("Tentando mandar as SMS");
					SendSms();
					Trace.WriteLine("Tentando limpar os emails anteriores");
					CleanOldMails(); 
				}
            }
            catch (Exception ex)
            {
                IntelliTreatment.Instance.Treat(EnumExceptionLevel.Low, ex, false, "", false);
            }
            // Reached whether the work ran, was skipped on a non-background machine or failed, so
            // passes are at least a minute apart; only a disabled registry switch leaves the time
            // unchanged.
            _dtNextVerify = DateTime.Now.AddMinutes(1);
        }

        /// <summary>
        /// Collects the ids of records created more than six months ago or with no creation date,
        /// then deletes them one at a time; a null id list from the retrying query deletes nothing.
        /// </summary>
        private void CleanOldMails()
        {
            using (IntelliContext ctx = AllThingsManager.Instance.GetIntelliContext())
            {
                var entities = ctx.Context;
                var deathLine = DateTime.Now.AddMonths(-6);
                var query = (from item in entities.SendMails
                             where item.CreateDate < deathLine ||
                             item.CreateDate == null
                             select item.Id);
                
                var ids = query.ToListWithRetry();
                if (ids != null)
                {
                    ids.ForEach(SendMailUtil.Delete);
                }
            }
        }

        /// <summary>
        /// Sends one batch for one account: registry settings when academyContact is null,
        /// otherwise the contact's address, decrypted password, server and rate. Records are
        /// updated one by one, so a failure mid-batch only affects that record.
        /// </summary>
        public void SendMails(AcademyContact academyContact)
        {
            string mail = SingletonPattern<AppRegistry>.Instance.Mail;
            string password = SingletonPattern<AppRegistry>.Instance.Password;
            string smtp = SingletonPattern<AppRegistry>.Instance.Smtp;
            int port = SingletonPattern<AppRegistry>.Instance.SmtpPort;
            bool enableSsl = SingletonPattern<AppRegistry>.Instance.SmtpEnableSsl;
            bool useDefaultCredentials = SingletonPattern<AppRegistry>.Instance.SmtpUseDefaultCredentials;
            int speedInMinutes = SingletonPattern<AppRegistry>.Instance.MailSpeed;
            if (academyContact != null)
            {
                mail = academyContact.EmailAddress;
                password = RijnDaelEncryption.Decrypt(academyContact.EcryptedPassword, AllThingsManager.CriptoKey);
                smtp = academyContact.SMTP;
                port = academyContact.Port;
                enableSsl = academyContact.EnableSSL;
                useDefaultCredentials = academyContact.UseDefaultCredentials;
                speedInMinutes = academyContact.SpeedMailsHour;
            }

            SmtpClient smtpClient = new SmtpClient(Convert.ToString(smtp));
            smtpClient.UseDefaultCredentials = useDefaultCredentials;
            smtpClient.EnableSsl = enableSsl;
            NetworkCredential loginInfo = new System.Net.NetworkCredential(mail, password);
            smtpClient.Credentials = loginInfo;
            smtpClient.Port = port;
            long contactId = academyContact == null ? 0 : academyContact.Id;
            DateTime lastSendDate = SendMail.GetLastDate(contactId);
            DateTime dtLastSendMail = lastSendDate;
            // Batch size: the full rate when there was no previous send. Otherwise it is the
            // minutes since the last send times rate/60, truncated and capped at the rate.
            // Example: rate 120 with the last send 5 minutes ago gives 5 × 2 = 10. At 90 minutes
            // it gives 180, capped to 120. At 20 seconds it gives 0.66, truncated to 0, so nothing
            // is sent this pass.
            int numberOfLimitedMessageToSend = speedInMinutes;
            if (dtLastSendMail != DateTime.MinValue)
            {
                var convFactor = speedInMinutes / 60f;
                numberOfLimitedMessageToSend = (int)((DateTime.Now - dtLastSendMail).TotalMinutes * convFactor);
            }
            if (numberOfLimitedMessageToSend > speedInMinutes)
            {
                numberOfLimitedMessageToSend = speedInMinutes;
            }
            if (numberOfLimitedMessageToSend >= 1)
            {
                var sendMails = SendMail.SelectLimited(0, numberOfLimitedMessageToSend, contactId);
                _lastSendMail = DateTime.Now;
                foreach (var sendMail in sendMails)
                {
                    try
                    {
                        // Tries and SendDate are set before sending, so both are saved on success
                        // and failure alike.
                        sendMail.Tries += 1;
                        sendMail.SendDate = DateTime.Now;
                        MailMessage message = new MailMessage
                            {
                                From = new MailAddress(mail)
                            };
                        // Spaces are removed and the list is split on ';'. The first address
                        // becomes the To recipient without validation, so a malformed one throws
                        // and is handled by the catch below.
                        string[] to = sendMail.MailTo.Replace(" ", "").Split(';');
                        if (to.Length == 0)
                        {
                            sendMail.MailStatus = 2;
                            sendMail.Update();
                            continue;
                        }
                        message.To.Add(to[0]);
                        // Cc entries and any further To addresses go to CC only if
                        // PersonUtil.VerifyEmail accepts them; rejected ones are dropped without a
                        // trace.
                        string[] copies = sendMail.MailCc.Trim().Split(';');
                        foreach (string copy in copies)
                        {
                            if (PersonUtil.VerifyEmail(copy.Trim()))
                            {
                                message.CC.Add(copy.Trim());
                            }
                        }
                        for (int i = 1; i < to.Length; i++)
                        {
                            if (PersonUtil.VerifyEmail(to[i].Trim()))
                            {
                                message.CC.Add(to[i].Trim());
                            }
                        }
                        message.Subject = sendMail.Subject;
                        string messageBody = FileStoreUtil.LoadHtmlImages(sendMail.Content);
                        message.Body = messageBody;
                        FileStoreUtil.AttachEmailImages(ref message);
                        // The body is sent as HTML when it contains "<html" in any letter case.
                        if (message.Body.ToLower().IndexOf("<html", StringComparison.Ordinal) > -1)
                        {
                            message.IsBodyHtml = true;
                        }
                        // Each linked file-store record is attached from its stored bytes under
                        // its stored name.
                        var relSendMailFileStores = RelSendMailFileStore.SelectBySendMail(sendMail.Id);
                        foreach (RelSendMailFileStore relSendMailFileStore in relSendMailFileStores)
                        {
                            var fileStore = new Filestore(relSendMailFileStore.FilestoreId);
                            message.Attachments.Add(new Attachment(new System.IO.MemoryStream(fileStore.FileData), fileStore.Name));
                        }
                        smtpClient.Send(message);
                        Trace.WriteLine(string.Format("Email enviado para {0}", message.To.First().Address));
                        // Status 1 and the sending address are stored only after the SMTP send
                        // returns.
                        sendMail.MailStatus = 1;
                        sendMail.MailFrom = mail;
                        sendMail.Update();
                    }
                    catch (Exception ex)
                    {
                        // The error text is always kept, but status becomes 2 only once Tries
                        // exceeds 5; until then the status is left as it was.
                        sendMail.ErrorMessage = ex.Message;
                        if (sendMail.Tries > 5)
                        {
                            sendMail.MailStatus = 2;
                        }
                        sendMail.MailFrom = mail;
                        sendMail.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Sends queued SMS through HTTP GET requests. The URL template comes from the registry key
        /// SmsApiUrl, falling back to a built-in default, and the user, password, number and text
        /// are filled in as query values.
        /// </summary>
        private void SendSms()
        {
            string urlSms = Convert.ToString(SingletonPattern<AppRegistry>.Instance.UserKey.GetValue("SmsApiUrl", "https://smsmarket.com.br/plataforma/api5.php")) + "?usuario={0}&senha={1}&destinatario={2}&msg={3}";
            System.Net.WebClient webClient = new WebClient();
            string username = SingletonPattern<AppRegistry>.Instance.SmsUser;
            string password = SingletonPattern<AppRegistry>.Instance.SmsPassword;
            // The rate window starts at the later of the last stored send date and the in-memory
            // time of the previous batch.
            DateTime dtLastSendSms = DataObjects.SendSms.GetLastDate();
            if (_lastSendSms > dtLastSendSms)
            {
                dtLastSendSms = _lastSendSms;
            }
            var speedInSeconds = (float) SingletonPattern<AppRegistry>.Instance.SmsSpeed / 60;
            // Minutes since then times SmsSpeed/60, truncated, with no upper cap but at least 1.
            // Example: SmsSpeed 60 with 3 minutes elapsed gives 3; under one minute still gives 1.
            int numberOfLimitedMessageToSend = (int)((DateTime.Now - dtLastSendSms).TotalMinutes * speedInSeconds);
            if (numberOfLimitedMessageToSend < 1)
            {
                numberOfLimitedMessageToSend = 1;
            }
            var sendSmss = DataObjects.SendSms.SelectLimited(0, numberOfLimitedMessageToSend);
            _lastSendSms = DateTime.Now;
            foreach (var sendSms in sendSmss)
            {
                sendSms.Tries += 1;
                sendSms.SendDate = DateTime.Now;
                // Only the digits of the number are kept, and the text is URL-encoded before being
                // placed in the query.
                string destino = StringUtil.GetOnlyNumbers(sendSms.Cellphone);
                string msg = HttpUtility.UrlEncode(sendSms.Content);
                int resultado = int.MinValue;
                try
                {
                    string url = string.Format(urlSms, username, password, destino, msg);
                    string resultadoStr = webClient.DownloadString(url);
                    // Only the first space-separated token of the reply is read as the result
                    // code; an unparsable token becomes MinValue.
                    resultado = DataConvert.ToInt32(resultadoStr.Split(' ')[0], int.MinValue);
                }
                catch
                {
                    //ignore
                }
                // Code 0 marks the record sent (status 1). Codes 10, 20, 30 and 999 store a fixed
                // error text and set status 2 once Tries exceeds 5. Any other code, including
                // MinValue after a failed request, changes only Tries and SendDate.
                switch (resultado)
                {
                    case 0:
                        sendSms.MailStatus = 1;
                        break;
                    case 10:
                        if (sendSms.Tries > 5)
                        {
                            sendSms.MailStatus = 2;
                        }
                        sendSms.ErrorMessage = "Erro no envio - Parâmetros msg com tamanho maior que o limite\r\n" +
                                               "                                                máximo ou Celular destinatário está incompleto ou \r\n" +
                                               "                                                inválido. Verifique o formato do parâmetro.";
                        break;
                    case 20:
                        if (sendSms.Tries > 5)
                        {
                            sendSms.MailStatus = 2;
                        }
                        sendSms.ErrorMessage =
                        "Saldo Insuficiente - O limite de créditos de sua conta foi atingido.\r\n" +
                        "                                                Contate nosso suporte da SmsMarket para verificação/liberação.";
                        break;
                    case 30:
                        if (sendSms.Tries > 5)
                        {
                            sendSms.MailStatus = 2;
                        }
                        sendSms.ErrorMessage = "Usuário ou Senha Incorretos - Erro de autenticação. Verifique os parâmetros\r\n" +
                                               "                                              “usuario” e “senha”.";
                        break;
                    case 999:
                        if (sendSms.Tries > 5)
                        {
                            sendSms.MailStatus = 2;
                        }
                        sendSms.ErrorMessage = "O site da SmsMarket ou sua internet estão com problemas";
                        break;
                }
                // Saved for every record, whatever the outcome.
                sendSms.Update();
            }
        }
    }
}
