/*
 * Runs a once-a-day database backup as an idle task and e-mails warnings when backups fall behind.
 * DoProcess is gated by a 24-hour TimeoutChecker and a registry switch. It then needs four things
 * before it builds a backup file and hands it to IntelliBodyBackupHandler: a suitable window, a
 * failed DNS lookup of a fixed host, the database server role and a registered backup user. The
 * last backup date decides two things: the lateness warning (over seven days) and whether Append
 * runs (only when today has no backup yet). Errors go to IntelliTreatment, and the mail helpers
 * swallow their own failures.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Mail;
using ControlsLib.Timers;
using Caldazo.Academy.Lib.Backup.GUI.CaldazoBackup;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Validation;
using AppRegistrySingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>;
using IntelliTreatmentSingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.Singleton.IntelliTreatment>;
using DevicesSingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.Util.Devices>;
using AllThingsManagerSingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.AllThingsManager>;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class CaldazoBackupIdleProcess : IdleProcessBase
    {
        private static readonly IIdleProcess _INSTANCE = new CaldazoBackupIdleProcess();
        private readonly TimeoutChecker _timeoutChecker;
        private DateTime _nextTime = DateTime.Now;

        public CaldazoBackupIdleProcess()
        {
            _timeoutChecker = new TimeoutChecker(TimeSpan.FromHours(24), true);
        }

        public static IIdleProcess Instance
        {
            get
            {
                return _INSTANCE;
            }
        }

        public override void DoProcess()
        {
            if (!_timeoutChecker.CheckAndReset())
            {
                return;
            }

            if (!AppRegistrySingleton.Instance.CaldazoBackupIdleProcessOn)
            {
                return;
            }

            // The conditions short-circuit left to right, so CreateUserOrValidateUser, which calls
            // the backup service, runs only after the window, host lookup and server checks pass.
            if (AllThingsManagerSingleton.Instance.VerifyBetterWindowForIdleProcess() && !IsFromInsideCaldazo() && IsServer && 
                CreateUserOrValidateUser())
            {
                // The backup file is built before HasLogin is checked, so it is created even when
                // no upload follows.
                var backupFile = AllThingsManagerSingleton.Instance.CreateDatabaseFileToBackup();
                var backupHandler = new IntelliBodyBackupHandler();
                if (backupHandler.HasLogin())
                {
                    DateTime lastBackupDate;
                    if (IsLastBackupLate(backupHandler, out lastBackupDate))
                    {
                        Trace.WriteLine("Faz muito tempo que o backup não é feito...");
                        SendWarningEmail(lastBackupDate);
                    }
                    try
                    {
                        // Comparing calendar dates limits uploads to one per day. A missing date
                        // becomes DateTime.MinValue, which never matches today, so a first backup
                        // always runs.
                        if (lastBackupDate.Date != DateTime.Now.Date)
                        {
                            Trace.WriteLine("Efetuando backup...");
                            backupHandler.Append(backupFile);
                        }
                        _nextTime = DateTime.Now.AddDays(1);
                    }
                    catch (Exception ex)
                    {
                        // Reporting has its own try so that a failure while treating the error
                        // cannot escape DoProcess.
                        try
                        {
                            SendErrorMessage("Erro ao tentar efetuar o backup", ex);
                            Trace.WriteLine("Erro ao tentar efetuar o backup" + ex.Message);
                        }
                        catch
                        {
                        }
                        _nextTime = DateTime.Now.AddHours(2);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the license ID is positive and CreateUser completes; a zero or
        /// negative ID, or any exception, yields false. The user address is the license ID followed
        /// by the backup domain, so license 42 gives an address starting with 42@. On an exception
        /// the checker is also passed through SetTimedout.
        /// </summary>
        private bool CreateUserOrValidateUser()
        {
            try
            {
                var caldazoLicenseId = Validator.Instance.LicenseID;
                if (caldazoLicenseId > 0)
                {
                    var email = string.Format("{0}@backup.vendor.example", caldazoLicenseId);
                    var backupHandler = new IntelliBodyBackupHandler();
                    Trace.WriteLine("Create User :" + email);
                    backupHandler.CreateUser(email);
                    return true;
                }
            }
            catch (Exception ex)
            {
                SendErrorMessage("Erro ao tentar criar usuário no Caldazo Backup", ex);
                Trace.WriteLine("Erro ao tentar criar usuário no Caldazo Backup" + ex.Message);
                _timeoutChecker.SetTimedout();
            }
            return false;
        }

        /// <summary>
        /// Returns true when the fixed host name resolves through DNS and false when the lookup
        /// throws; the returned addresses are not used.
        /// </summary>
        private bool IsFromInsideCaldazo()
        {
            try
            {
                var addressList = Dns.GetHostEntry("vendor-s.example").AddressList;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Builds the body from the first AcademyInfo row only, or placeholder text when there is
        /// none. The interval is truncated to whole days, so a backup 9 days and 20 hours old
        /// reports 9.
        /// </summary>
        public static void SendWarningEmail(DateTime lastBackupDate)
        {
            var academyInfoDetails = "(Sem Academy Info)";
            var academyInfos = AcademyInfo.SelectAll();
            AcademyInfo academyInfo = academyInfos.FirstOrDefault();
            if (academyInfo != null)
            {
                var difference = DateTime.Now - lastBackupDate;
                academyInfoDetails = string.Format("Nome: {0}\r\nTelefone: {1}\r\nEndereço: {2}\r\nCNPJ: {3}\r\nData Atual: {4}\r\n" +
                    "Data do Ultimo Backup: {5} (um intervalo de {6} dias)\r\n",
                    academyInfo.Name, academyInfo.Phone, academyInfo.Address, academyInfo.Cnpj,
                     DateTime.Now.ToString("dd/MM/yyyy"), lastBackupDate.ToString("dd/MM/yyyy"), (int)difference.TotalDays);
            }

            SendEmail("Caldazo Backup Atrasado", academyInfoDetails);
        }

        private void SendErrorMessage(string subject, Exception exception)
        {
            IntelliTreatmentSingleton.Instance.Treat(exception, false, "", false);
        }

        /// <summary>
        /// Uses the same body layout as SendWarningEmail, with the exception's full ToString text
        /// in place of the backup dates.
        /// </summary>
        public static void SendExceptionEmail(Exception ex)
        {
            var academyInfoDetails = "(Sem Academy Info)";
            var academyInfos = AcademyInfo.SelectAll();
            AcademyInfo academyInfo = academyInfos.FirstOrDefault();
            if (academyInfo != null)
            {
                academyInfoDetails = string.Format("Nome: {0}\r\nTelefone: {1}\r\nEndereço: {2}\r\nCNPJ: {3}\r\nData Atual: {4}\r\nExceção: {5}\r\n",
                    academyInfo.Name, academyInfo.Phone, academyInfo.Address, academyInfo.Cnpj, DateTime.Now.ToString("dd/MM/yyyy"), ex);
            }
           
            SendEmail("Caldazo Backup com Erro", academyInfoDetails);
        }

        /// <summary>
        /// The server and port come from the user registry key, falling back to built-in defaults
        /// (port 587), with SSL off and a fixed sender and recipients. Any exception, including a
        /// failed send, is swallowed, so callers never learn whether the mail went out.
        /// </summary>
        private static void SendEmail(string subject, string body)
        {
            try
            {
                var defaultCredentials = AppRegistrySingleton.Instance.SmtpUseDefaultCredentials;
                var mailClient = new SmtpClient(Convert.ToString(AppRegistrySingleton.Instance.UserKey.GetValue("BackupMailSmtp", "smtp.vendor.example"))) { UseDefaultCredentials = defaultCredentials, EnableSsl = false };
                var basicAuthenticationInfo = new System.Net.NetworkCredential("info@vendor.example", "<SMTP_PASSWORD>");
                mailClient.Credentials = basicAuthenticationInfo;
                mailClient.Port = Convert.ToInt32(AppRegistrySingleton.Instance.UserKey.GetValue("BackupMailSmtpPort", 587));
                var mail = new MailMessage { From = new MailAddress("info@vendor.example") };
                mail.To.Add("alice@vendor.example");
                mail.CC.Add("bob@vendor.example");
                mail.Subject = subject;
                mail.Body = body;
                mailClient.Send(mail);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lateness means strictly more than seven days: 7.0 days is on time and 7.5 is late. A
        /// null date from the handler becomes DateTime.MinValue, which always counts as late.
        /// </summary>
        private static bool IsLastBackupLate(IntelliBodyBackupHandler backupHandler, out DateTime lastBackupDate)
        {
            lastBackupDate = backupHandler.GetLastBackupDate() ?? DateTime.MinValue;
            var dateDifference = DateTime.Now - lastBackupDate;
            var isLate = dateDifference.TotalDays > 7;
            return isLate;
        }
    }
}
