/*
 * Writes an entry to the log history, stamped with the current time and the last authenticated
 * person. For audited entries it also queues an e-mail with the entry's details to the registry's
 * audit address.
 */
using System;
using System.Net;

using ControlsLib.DesignPattern;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    public class LogManager : SingletonPattern<LogManager>
    {
        public void Insert(string description, int nature, bool audit = false)
        {
            var logHistory = new LogHistory();
            logHistory.LogDate = DateTime.Now;
            logHistory.Nature = nature;
            logHistory.PersonId = TalnoZa.Patterns.SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId;
            logHistory.Description = description;
            logHistory.Insert();
            // The audit mail is queued only when audit is true and AuditMail is non-empty and
            // passes PersonUtil.VerifyEmail; otherwise only the log row is written.
            if (!audit ||
                TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.AuditMail == String.Empty ||
                !PersonUtil.VerifyEmail(TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.AuditMail))
            {
                return;
            }
            // The mail is not sent here. It is inserted as a SendMail record with MailType -1 and
            // an HTML body of date, nature, description and the person's name, for the SendMail
            // queue to deliver later.
            var person = new Person(logHistory.PersonId);
            var sendMail = new SendMail();
            sendMail.Content = String.Format("<html>Data: {0} \r\n" +
                                             "                                                     <br>Natureza: {1} \r\n" +
                                             "                                                         <br> Descrição: {2} \r\n" +
                                             "                                                            <br>Por: {3}</html>", logHistory.LogDate, logHistory.Nature,
                                             logHistory.Description, person.Name);
            sendMail.HostName = Dns.GetHostName();
            sendMail.Subject = "Novo Email (Auditoria): ";
            sendMail.MailTo = TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.AuditMail;
            sendMail.MailType = -1;
            sendMail.Insert();
        }
    }
}
