using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Backup;
using Caldazo.Academy.Lib.Backup.GUI.CaldazoBackup;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Timeline.Api.IntelliBody;
using Caldazo.Timeline.Api.Services;
using Caldazo.Timeline.Api.Services.Models;
using CaldazoFileServerStub;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using SmsApiStub;
using SmtpServerStub;
using SupportServiceStub;
using TalnoZa.Patterns;
using TimelineApiStub;
using UpdateServiceStub;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// A database built by the program's own updates on this machine (it is the database and
    /// background server), the local stand-ins for the mail server, the SMS gateway, the Timeline
    /// API, the backup file server and the support servers, the settings that point the program at
    /// them, and the idle processes registered as FrmMain registers them after login.
    /// </summary>
    public class IdleProcessesFixture : IDisposable
    {
        public const string AcademyMail = "academia@academia.local";
        public const string SmsUser = "academia";
        public const string SmsPassword = "sms123";

        private static readonly string[] UserKeyValues = { "SmsApiUrl", "ErrorMailSmtp", "ErrorMailSmtpPort", "ErrorFilterUrl", "SendDatabaseUrl", "CallServiceUrl" };

        public string Folder { get; }
        public string ConnectionString { get; }
        public SmtpServer Smtp { get; }
        public SmsApiServer Sms { get; }
        public TimelineApiServer Timeline { get; }
        public CaldazoFileServer FileServer { get; }
        public string FileServerFolder { get; }
        public string ErrorFilterFile { get; }
        public SupportServiceServer Support { get; }

        public IdleProcessesFixture()
        {
            var dbDir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            Folder = Path.Combine(dbDir, "idle-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(Folder);
            // The Firebird server (user firebird) creates the database file in this folder.
            System.Diagnostics.Process.Start("chmod", "1777 " + Folder).WaitForExit();

            // The stand-ins, and the settings that point the program at them.
            Smtp = new SmtpServer(0);
            Smtp.Start();
            Sms = new SmsApiServer(FreePort(), SmsUser, SmsPassword);
            Sms.Start();
            Timeline = new TimelineApiServer(FreePort());
            Timeline.Start();
            Environment.SetEnvironmentVariable("CALDAZO_TIMELINE_URL", Timeline.BaseUrl);
            FileServerFolder = Path.Combine(Folder, "fileserver");
            FileServer = new CaldazoFileServer(FreePort(), FileServerFolder, 1L << 30);
            FileServer.Start();
            Environment.SetEnvironmentVariable("CALDAZO_FILESERVER_URL", FileServer.BaseAddress);
            Support = new SupportServiceServer(FreePort(), Path.Combine(Folder, "support"));
            Support.Start();

            ErrorFilterFile = Path.Combine(Folder, "filter.txt");
            File.WriteAllText(ErrorFilterFile, "Falha conhecida do leitor;IdleProc\n");
            var userKey = SingletonPattern<AppRegistry>.Instance.UserKey;
            userKey.SetValue("SmsApiUrl", Sms.Url);
            userKey.SetValue("ErrorMailSmtp", "127.0.0.1");
            userKey.SetValue("ErrorMailSmtpPort", Smtp.Port);
            userKey.SetValue("ErrorFilterUrl", new Uri(ErrorFilterFile).AbsoluteUri);
            userKey.SetValue("SendDatabaseUrl", Support.SendDatabaseUrl);
            userKey.SetValue("CallServiceUrl", Support.CallServiceUrl);
            userKey.Flush();
            // The machine setting of the installation (as the README's setup writes it): the folder
            // of the local database, which the backups copy.
            SingletonPattern<AppRegistry>.Instance.DatabaseLocation = Folder;

            // The program's start: local <host> <port> <path>, the database file ACADEMY.FDB in it.
            var args = new[] { "local", "127.0.0.1", "3050", Folder };
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            ConnectionString = manager.RemoteConnectionString;
            FbConnection.CreateDatabase(ConnectionString, 16384, true, false);

            // As AllThingsManager.InitializeRemoteDatabase and FrmMain.InitializeDatabase do.
            IntelliConnection.ClearAllConnection();
            IntelliConnection.PoolingActive = true;
            FactoryManager.ExpandedEnabled = false;
            FactoryManager.Instance.InstallFactory(ConnectionString);
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();
            // DatabaseUpdater is a per-process singleton that read the version of the first
            // database it met; it reads this one's, as it does when a new process starts.
            typeof(DatabaseUpdater).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance)
                                   .Invoke(DatabaseUpdater.Instance, null);
            new DatabaseUpdates().UpdateVersion();

            // The settings (SYSTEM_KEY_SETTINGS) of a gym whose mail goes through its own server
            // and whose background jobs run on this machine.
            var settings = SingletonPattern<AppRegistry>.Instance;
            settings.Smtp = "127.0.0.1";
            settings.SmtpPort = Smtp.Port;
            settings.Mail = AcademyMail;
            settings.Password = "senha";
            settings.SmsUser = SmsUser;
            settings.SmsPassword = SmsPassword;
            settings.BackgroudServers = "127.0.0.1";
            settings.TimelineSyncServer = "127.0.0.1";

            // FrmMain after login: the database processes, then all the others.
            manager.RegisterDatabaseIdleProcess();
            NotificationSender.Instance.RegisterAllIdleProcess();
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            var userKey = SingletonPattern<AppRegistry>.Instance.UserKey;
            foreach (var name in UserKeyValues)
                userKey.DeleteValue(name, false);
            userKey.Flush();
            Environment.SetEnvironmentVariable("CALDAZO_TIMELINE_URL", null);
            Environment.SetEnvironmentVariable("CALDAZO_FILESERVER_URL", null);
            // The database copy the backups made (kept for hours) is not left for another database.
            File.Delete(SingletonPattern<AllThingsManager>.Instance.TempDirectory + "\\academy.fdb");
            Smtp.Dispose();
            Sms.Dispose();
            Timeline.Dispose();
            FileServer.Dispose();
            Support.Dispose();
            try
            {
                IntelliConnection.ClearAllConnection();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(ConnectionString);
                Directory.Delete(Folder, true);
            }
            catch (Exception)
            {
                // A connection the library still holds keeps the file; it stays in CALDAZO_DB_DIR.
            }
        }
    }

    /// <summary>
    /// The idle processes that NotificationSender runs after login, each run once as its thread
    /// runs it, against the local stand-ins.
    /// </summary>
    public class IdleProcessesTests : IClassFixture<IdleProcessesFixture>
    {
        private readonly IdleProcessesFixture _fixture;

        public IdleProcessesTests(IdleProcessesFixture fixture)
        {
            _fixture = fixture;
        }

        private static IIdleProcess Registered(string name)
        {
            return NotificationSender.Instance.GetIdleProcesss(name);
        }

        private static long AddPupil(string name, string mail, int status)
        {
            var person = new Person { Name = name, Code = Person.GetFreeCode(1), Mail = mail };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today };
            pupil.Insert();
            Pupil.SetStatus(pupil.Id, status);
            return pupil.Id;
        }

        [Fact]
        public void SendMailSendsTheQueuedMailAndSmsThroughTheGymsServers()
        {
            var mail = new SendMail { MailTo = "aluno@academia.local", MailCc = "", Subject = "Mensalidade vencendo", Content = "Sua mensalidade vence amanha." };
            mail.Insert();
            var sms = new SendSms { Cellphone = "(11) 98765-4321", Content = "Sua aula foi remarcada." };
            sms.Insert();

            Registered("SendMail").DoProcess();

            var received = _fixture.Smtp.Messages.Single(m => m.Header("Subject") == "Mensalidade vencendo");
            Assert.Equal(IdleProcessesFixture.AcademyMail, received.From);
            Assert.Equal(new[] { "aluno@academia.local" }, received.To);
            Assert.Equal(IdleProcessesFixture.AcademyMail, received.User);
            Assert.Contains("Sua mensalidade vence amanha.", received.Body);
            Assert.Equal(1, new SendMail(mail.Id).MailStatus);

            var sent = Assert.Single(_fixture.Sms.Sent);
            Assert.Equal("11987654321", sent.Number);
            Assert.Equal("Sua aula foi remarcada.", sent.Text);
            Assert.Equal(1, new SendSms(sms.Id).MailStatus);
        }

        [Fact]
        public void ScheduleActionRunsThePermissionsTaskAndRemovesIt()
        {
            // A use case no code declares any more, and the task FrmMain schedules after login.
            new UseCase { Description = "Relatório retirado" }.Insert();
            new UpdatePermissionsTask { ExecuteDate = DateTime.Now, Content = Application.ProductVersion }.Save();
            // The same task saved by a newer version of the program, which this one leaves for it.
            new UpdatePermissionsTask { ExecuteDate = DateTime.Now, Content = Application.ProductVersion + ".1" }.Save();
            Thread.Sleep(10);

            Registered("ScheduleAction").DoProcess();

            // The newer version's task waits ten minutes more; its run used up none of the row's tries.
            var waiting = Assert.Single(ScheduleAction.SelectAll());
            Assert.Equal(Application.ProductVersion + ".1;1", waiting.Content);
            Assert.Equal(0, waiting.Tries);
            Assert.True(new UseCase("Relatório retirado").Id <= 0);
        }

        [Fact]
        public void HighPriorityCycleReleasesTheLockThatEnded()
        {
            // A pupil locked for ten days up to yesterday.
            var pupilId = AddPupil("Aluno Trancado", "trancado@academia.local", Constants.PupilStatus.Locked);
            var scheme = new Scheme { Description = "Plano mensal" };
            scheme.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO REL_PUPIL_SCHEME (PUPIL_ID, SCHEME_ID, PAY, STATUS, LOCK_DATE, RELEASE_DATE) VALUES (?, ?, ?, ?, ?, ?)",
                                          pupilId, scheme.Id, DateTime.Today.AddDays(20), Constants.PupilStatus.Locked, DateTime.Today.AddDays(-10), DateTime.Today.AddDays(-1));

            // The cycle's first step locks the plans whose lock begins; the next, a minute later,
            // releases those whose lock has ended.
            var process = Registered("HighPriority");
            process.DoProcess();
            Thread.Sleep(TimeSpan.FromSeconds(61));
            process.DoProcess();

            Assert.Equal(Constants.PupilStatus.Normal, new Pupil(pupilId).Status);
        }

        [Fact]
        public void TimelineSyncSendsThePupilsProfileToTheTimeline()
        {
            // The gym's Timeline account, as the online settings page creates and saves it.
            var gym = new IntelliBodyClient();
            Assert.True(gym.CreateUser("timeline@academia.local", "tl123", IntelliBodyClient.EntityType.IntellibodyDesktop.TypeName).Success);
            var sync = TimelineAcademySync.SelectOnly();
            sync.ExistsInServer = true;
            sync.Email = "timeline@academia.local";
            sync.Password = "tl123";
            sync.Update();
            TimelineAcademySync.NotifyAcademyChanged();
            // The gym syncs the pupils who are not off.
            SingletonPattern<AppRegistry>.Instance.ActivatePersonSyncNotOff = true;
            AddPupil("Maria Timeline", "maria@academia.local", Constants.PupilStatus.Normal);

            Registered("Timeline").DoProcess();

            // The pupil's account was made by the sync; she signs up in the app and sees her profile.
            var passport = new PassportService();
            Assert.Equal(3, passport.CreatePassport("maria@academia.local", "maria123", "user").ResultCode.Code);
            passport.GetPassportHash("maria@academia.local", "maria123", out var hash, out _, "user");
            var timeline = new TimelineService();
            timeline.SetPassportHash(hash);
            var profile = timeline.QueryEvents(new EventQueryInfo { ProviderNamespace = "intellibody.fiche", EventNamespace = "userprofile", Filter = "i>0" }).Single();
            var model = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(profile.BinData));
            Assert.Equal("Maria Timeline", model["Name"]);
        }

        [Fact]
        public void PupilCyclePaysThePostDatedParcelsThatFellDue()
        {
            // Two post-dated cheques of a pupil: one due yesterday, one next month.
            var pupilId = AddPupil("Aluno Cheque", "cheque@academia.local", Constants.PupilStatus.Normal);
            var personId = new Pupil(pupilId).PersonId;
            const string insert = "INSERT INTO DEAL (PERSON_ID, DESCRIPTION, AMOUNT, PAY_DATE, PAID, OPERATION_TYPE) VALUES (?, ?, ?, ?, ?, ?) RETURNING ID";
            var due = Convert.ToInt64(DataObjectRow.ExecuteScalar(insert, personId, "Cheque 1/2", 100m, DateTime.Today.AddDays(-1), Constants.PayStatus.PaidSchedule, 1));
            var later = Convert.ToInt64(DataObjectRow.ExecuteScalar(insert, personId, "Cheque 2/2", 100m, DateTime.Today.AddMonths(1), Constants.PayStatus.PaidSchedule, 1));

            // The daily cycle's first step.
            Registered("Pupil").DoProcess();

            Assert.Equal(Constants.PayStatus.Paid, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT PAID FROM DEAL WHERE ID = ?", due)));
            Assert.Equal(Constants.PayStatus.PaidSchedule, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT PAID FROM DEAL WHERE ID = ?", later)));
        }

        [Fact]
        public void IdleProcessErrorIsMailedToTheErrorMailServer()
        {
            // As NotificationSender does when a process throws.
            var error = new InvalidOperationException("Falha inesperada ao enviar");
            SingletonPattern<IntelliTreatment>.Instance.Treat(error, false, "> IdleProc 'SendMailIdleProcess' Com erro: Falha inesperada ao enviar.", false);

            var mail = _fixture.Smtp.Messages.Single(m => m.Body.Contains("Message: Falha inesperada ao enviar"));
            Assert.Equal(new[] { "erros@mailhost.example" }, mail.To);
            Assert.StartsWith("Erro do Intellibody", mail.Header("Subject"));
        }

        [Fact]
        public void ErrorOnTheFilterListIsNotMailed()
        {
            // Every part of a filter line (filter.txt, setting ErrorFilterUrl) is in this error.
            var error = new InvalidOperationException("Falha conhecida do leitor biometrico");
            SingletonPattern<IntelliTreatment>.Instance.Treat(error, false, "> IdleProc 'AccessIdleProcess' Com erro.", false);

            Assert.DoesNotContain(_fixture.Smtp.Messages, m => m.Body.Contains("Falha conhecida do leitor"));
        }

        [Fact]
        public void ErrorIsMailedWhenTheFilterListHasWindowsLineEndsAndABlankLine()
        {
            File.WriteAllText(_fixture.ErrorFilterFile, "Falha conhecida do leitor;IdleProc\r\n\r\n");
            try
            {
                var error = new InvalidOperationException("Falha nova do caixa");
                SingletonPattern<IntelliTreatment>.Instance.Treat(error, false, "> IdleProc 'SendMailIdleProcess' Com erro: Falha nova do caixa.", false);

                Assert.Contains(_fixture.Smtp.Messages, m => m.Body.Contains("Message: Falha nova do caixa"));
            }
            finally
            {
                File.WriteAllText(_fixture.ErrorFilterFile, "Falha conhecida do leitor;IdleProc\n");
            }
        }

        [Fact]
        public void PermissionsTaskClearsOnlyThePermissionHistoryOlderThanThreeMonths()
        {
            // Two authorizations, as PermissionManager.Evaluate records them: today and five months ago.
            var recent = new PermissionHistory { EmployeeName = "Recepção", PermissionStatus = 1, PermissionDate = DateTime.Now };
            recent.Insert();
            var old = new PermissionHistory { EmployeeName = "Recepção", PermissionStatus = 1, PermissionDate = DateTime.Now.AddMonths(-5) };
            old.Insert();

            new UpdatePermissionsTask { ProductVersion = Application.ProductVersion }.Execute();

            Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM PERMISSION_HISTORY WHERE ID = ?", recent.Id)));
            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM PERMISSION_HISTORY WHERE ID = ?", old.Id)));
        }

        [Fact]
        public void CloudBackupWithoutLicenceSendsNothing()
        {
            var stored = Path.Combine(_fixture.FileServerFolder, "data");
            var before = Directory.GetFiles(stored).Length;

            Registered("CaldazoBackup").DoProcess();

            // The backup account is the licence's: without a valid licence there is none.
            Assert.Equal(before, Directory.GetFiles(stored).Length);
        }

        [Fact]
        public void CloudBackupAppendsTheDatabaseCopyToTheBackupServer()
        {
            // What CaldazoBackupIdleProcess does once the licence names the backup account
            // ({LicenseID}@backup.vendor.example): the database copy goes up as a new version.
            const string backupKey = @"SOFTWARE\Caldazo\CaldazoBackup\caldazo.intellibody";
            Registry.CurrentUser.DeleteSubKeyTree(backupKey, false);
            // The copy of this database that CreateDatabaseFileToBackup makes (and reuses for hours).
            var copy = SingletonPattern<AllThingsManager>.Instance.TempDirectory + "\\academy.fdb";
            File.Delete(copy);
            try
            {
                var file = SingletonPattern<AllThingsManager>.Instance.CreateDatabaseFileToBackup();
                Assert.Equal(copy, file);
                var handler = new IntelliBodyBackupHandler();
                handler.CreateUser("42@backup.vendor.example");
                handler.Append(file);

                var version = Assert.Single(Directory.GetFiles(Path.Combine(_fixture.FileServerFolder, "data")));
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(version));
                Assert.Equal(DateTime.Today, new IntelliBodyBackupHandler().GetLastBackupDate().Value.Date);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(backupKey, false);
                File.Delete(copy);
            }
        }

        /// <summary>A backup file as a zip holding this database's file, whole.</summary>
        private void AssertHoldsTheDatabase(string backup)
        {
            using (var zip = new ZipFile(backup))
            {
                Assert.True(zip.TestArchive(true));
                var entry = zip.Cast<ZipEntry>().Single();
                Assert.Equal("academy.fdb", entry.Name.ToLower());
                Assert.Equal(new FileInfo(_fixture.Folder + "ACADEMY.FDB").Length, entry.Size);
            }
        }

        [Fact]
        public void ScheduledBackupWritesTheDatabaseIntoTheChosenFolder()
        {
            // Suporte Técnico > Backup: daily, into this folder. No backup made yet on this machine,
            // so the idle process makes the first one at once.
            var folder = Path.Combine(_fixture.Folder, "backups");
            Directory.CreateDirectory(folder);
            var properties = SimpleBackupCopyProvider.Instance.Properties;
            properties.Online = true;
            properties.BackupDir = folder;
            BackupIdleProcess.BackupKey.CreateSubKey(SimpleBackupCopyProvider.PROVIDER_NAME).DeleteValue("SetNextExecution", false);
            // The copy CreateDatabaseFileToBackup makes (and reuses for hours) is made of this database now.
            File.Delete(SingletonPattern<AllThingsManager>.Instance.TempDirectory + "\\academy.fdb");
            try
            {
                Registered("Backup").DoProcess();

                AssertHoldsTheDatabase(Directory.GetFiles(folder, "Backup_*.ibk").Single());
            }
            finally
            {
                properties.Online = false;
            }
        }

        [Fact]
        public void SupportRequestUploadsTheDatabaseAndNamesItInTheCall()
        {
            // Suporte Técnico > Solicitar suporte técnico, call 4711, queues this job; the
            // ScheduleAction process (at most once a minute) runs it on the database server.
            new SendDatabase { CallId = 4711, AppVersion = Application.ProductVersion, ExecuteDate = DateTime.Now }.Save();
            File.Delete(SingletonPattern<AllThingsManager>.Instance.TempDirectory + "\\academy.fdb");
            for (var until = DateTime.Now.AddSeconds(90); _fixture.Support.CallText(4711) == "" && DateTime.Now < until; Thread.Sleep(1000))
                Registered("ScheduleAction").DoProcess();

            var upload = Directory.GetFiles(_fixture.Support.DatabasesFolder).Single();
            AssertHoldsTheDatabase(upload);
            Assert.Contains(_fixture.Support.SendDatabaseUrl + "databases/" + Path.GetFileName(upload), _fixture.Support.CallText(4711));
        }

        [Fact]
        public void UpdateCheckDownloadsTheNewerPack()
        {
            // The update server (setting UpdateServer) offers a version above the running one.
            var packs = Path.Combine(_fixture.Folder, "packs");
            Directory.CreateDirectory(Path.Combine(packs, "caldazo.bodybuilder"));
            var pack = Encoding.ASCII.GetBytes("PK pacote 99.1");
            File.WriteAllBytes(Path.Combine(packs, "caldazo.bodybuilder", "99.1.0.0.zip"), pack);
            var userKey = SingletonPattern<AppRegistry>.Instance.UserKey;
            using (var server = new UpdateServiceServer(IdleProcessesFixture.FreePort(), packs))
            {
                server.Start();
                userKey.SetValue("UpdateServer", server.BaseUrl);
                var local = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "packs\\99.1.0.0.zip";
                try
                {
                    Registered("UpdateClient").DoProcess();

                    Assert.Equal(pack, File.ReadAllBytes(local));
                    Assert.Equal("99.1.0.0", SingletonPattern<AppRegistry>.Instance.ReadyVersionToUpdate);
                }
                finally
                {
                    userKey.DeleteValue("UpdateServer", false);
                    File.Delete(local);
                }
            }
        }
    }
}
