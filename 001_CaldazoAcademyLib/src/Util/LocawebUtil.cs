/*
 * Talks to a remote email-marketing JSON API over HTTP. CreateMailList posts a new list under an
 * account and returns its id. SendEmails posts each contact into a given list id on a background
 * thread while a progress dialog is shown. Both methods build the account URL from the same base
 * address and account number, send the token in an X-Auth-Token header, and write request bodies
 * with Json.NET into a UTF-8 string writer.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Text;

namespace Caldazo.Academy.Lib.Util
{
    public class LocawebUtil
    {
        public class LocawebContact
        {
            public string Email;
            public string Name;
            public string City;
            public DateTime Birthday;
        }

        public interface ILocawebEmailMarketing
        {
            void NotifyEmailsSending(int emailsCount);
        }

        public static string CreateMailList(string name, string description, long countId, string token, string urlAddress)
        {
            // This value stays empty when any step fails, so callers get an empty string instead
            // of an exception.
            var idValue = string.Empty;
            try
            {
                // For example, base address X and account 12 give X/accounts/12/, and "lists" is
                // then appended.
                var uriString = string.Format("{0}/accounts/{1}/", urlAddress, countId);
                var uri = new Uri(uriString + "lists");
                var postJsonSerializer = new JsonSerializer();
                var sb1 = new StringBuilder();
                var writer1 = new TicketSaleUtil.Utf8StringWriter(sb1);
                var listJson = new JsonLocawebList()
                {
                    list = new JsonLocawebListItem()
                    {
                        name = name,
                        description = description
                    }
                };
                postJsonSerializer.Serialize(writer1, listJson);
                var postData = sb1.ToString();

                var client = new WebClient();
                client.Headers["X-Auth-Token"] = token;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";

                var responseString = client.UploadString(uri, postData);
                // The response is read as a dynamic object, and only its id property is used.
                dynamic list = JsonConvert.DeserializeObject(responseString);
                idValue = list.id;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a message box that includes the exception text,
                // and the method still returns normally.
                MessageBox.Show("Não foi possivel criar a lista na locaweb devido a algum erro de conexão com a Locaweb." + "Erro:" + ex);
            }
            return idValue;
        }
            
        public static void SendEmails(List<LocawebContact> contacts, string listId, long countId, string token, string urlAddress)
        {
                // The dialog is owned by the main form and shown before the worker starts, so
                // progress and cancellation are available during the upload.
                var dlg = new Caldazo.Academy.Lib.Locaweb.SendingEmailList();
                dlg.Owner = WaitThread.MainForm;
                var uriString = string.Format("{0}/accounts/{1}/", urlAddress, countId);
                var uri = new Uri(uriString + "contacts");
                var count = 0;
                dlg.SetProgress(0, contacts.Count);
                dlg.Show();

                // The worker posts one contact per request, and the method returns right after
                // starting it without waiting.
                var t = new Thread(() =>
                {
                    foreach (var contact in contacts)
                    {
                        Thread.Sleep(5);
                        // Cancel is checked before each contact, so cancelling stops the loop
                        // before the next request is built.
                        if (dlg.Cancel)
                            break;
                
                        var postJsonSerializer = new JsonSerializer();
                        var sb = new StringBuilder();
                        var writer = new TicketSaleUtil.Utf8StringWriter(sb);
                        // The body carries the email, a single-element array holding the target
                        // list id, and an anonymous custom_fields object with name, city and
                        // birthday.
                        var listJson = new JsonLocawebContacts()
                        {
                            contact = new JsonLocawebContactItem()
                            {
                                email = contact.Email,
                                list_ids = new string[] { listId },
                                custom_fields = new
                                {
                                    nome = contact.Name,
                                    cidade = contact.City,
                                    dia_do_aniversario = contact.Birthday,
                                }
                            }
                        };
                        postJsonSerializer.Serialize(writer, listJson);
                        string postData = sb.ToString();

                        // A failed request is ignored and the loop continues.
                        try
                        {
                            using (var client = new WebClient())
                            {
                                client.Headers["X-Auth-Token"] = token;
                                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                                client.UploadString(uri, postData);
                            }
                        }
                        catch {}
                            // The count advances for every contact attempted, successful or not,
                            // so with 100 contacts and 3 failures the progress still reaches 100.
                            dlg.NotifyEmailsSending(++count);
                        
                        
                    }
                    try
                    {
                        // Closing is passed to the main form's UI thread with BeginInvoke, and any
                        // exception from that call is ignored.
                        WaitThread.MainForm.BeginInvoke(new Action(dlg.Close));
                    }
                    catch { }
                });
                t.Start();    
        }
    }
}
