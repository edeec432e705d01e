using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Caldazo.FileServer.Client.Backup.Lib;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.FileServer.Client.Backup.Lib.Models.Exceptions;
using Caldazo.FileServer.Client.Backup.Lib.Registry;
using Caldazo.FileServer.Client.Net;
using Caldazo.FileServer.Client.Net.Models;
using Caldazo.FileServer.Client.Services.Exceptions;
using CaldazoFileServerStub;
using Xunit;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// Starts the backup file server stand-in once and points the client at it through
    /// CALDAZO_FILESERVER_URL (read once per process, when the client is first used).
    /// </summary>
    public class BackupServerFixture : IDisposable
    {
        /// <summary>
        /// The account quota the server reports as TotalSize: 1 &lt;&lt; 20 = 1,048,576 bytes.
        /// Tests that shrink it must set it back to this value.
        /// </summary>
        public const long DiskSize = 1 << 20;

        public BackupServerFixture()
        {
            // Binding to port 0 lets the system pick an unused loopback port. The listener is
            // stopped at once so the server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();

            // A new folder per fixture keeps the server's storage and the written backup files
            // apart from other runs. Dispose deletes it.
            Folder = Path.Combine(Path.GetTempPath(), "caldazo-backup-tests-" + Guid.NewGuid().ToString("N"));
            Server = new CaldazoFileServer(port, Path.Combine(Folder, "server"), DiskSize);
            Server.Start();
            // Set only after Start, so the address carries the chosen port. It must also be set
            // before any test builds a client, because it is read once.
            Environment.SetEnvironmentVariable("CALDAZO_FILESERVER_URL", Server.BaseAddress);
        }

        public CaldazoFileServer Server { get; private set; }
        public string Folder { get; private set; }

        public void Dispose()
        {
            // The server is disposed first so its files under the folder are released before the
            // recursive delete.
            Server.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The backup jobs through 024 (CaldazoBackupHandler, CaldazoBackupInterface) and 013 against
    /// the stand-in.
    /// </summary>
    public class BackupTests : IClassFixture<BackupServerFixture>
    {
        private const string ProductNs = "caldazo.intellibody";
        private const string BackupFilename = "intellibody.ibk";

        private readonly BackupServerFixture _fixture;

        public BackupTests(BackupServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Asking this handler for a builder factory throws NotSupportedException. The handler
        /// tests therefore pass only while account setup and Append never ask for one.
        /// </summary>
        private class TestBackupHandler : CaldazoBackupHandler
        {
            public TestBackupHandler(string productNs) : base(BackupFilename, productNs)
            {
            }

            protected override IBackupBuilderFactory CreateBackupBuilderFactory()
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A new GUID address per call gives each test its own account on the shared server, so
        /// CreateUser never meets an existing user.
        /// </summary>
        private static string NewEmail()
        {
            return Guid.NewGuid().ToString("N") + "@backup.teste.local";
        }

        private CaldazoBackupInterface NewAccount(string email)
        {
            var backupInterface = new CaldazoBackupInterface(ProductNs, BackupFilename);
            backupInterface.CreateUser(email, "senha123");
            backupInterface.Login(email, "senha123");
            return backupInterface;
        }

        private string WriteBackupFile(string name, string content)
        {
            // Each file gets its own subfolder, so the same file name can be written again without
            // touching an earlier copy.
            var dir = Path.Combine(_fixture.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, name);
            File.WriteAllBytes(file, Encoding.UTF8.GetBytes(content));
            return file;
        }

        private static string Download(CaldazoBackupInterface backupInterface, long markId)
        {
            string fileName;
            string content;
            // The stream is cast to FileStream to learn the temporary file's path. The path is
            // read before disposal.
            using (var stream = (FileStream) backupInterface.DownloadRef(markId))
            {
                fileName = stream.Name;
                content = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
            // Deleting a file that is already gone does not throw, so this works whether or not
            // disposal removed it.
            File.Delete(fileName);
            return content;
        }

        private static FileHistoryMarkModel[] MarksOf(CaldazoBackupInterface backupInterface, DateTime date)
        {
            var dateModel = backupInterface.GetCalendarModel().GetDateModel(date);
            // Sorted oldest first, so index 0 is the first upload.
            return ((FileHistoryMarkModel[]) dateModel.Tag).OrderBy(x => x.DateTime).ToArray();
        }

        [Fact]
        public void AppendedBackupVersionsAreListedAndDownloadedBack()
        {
            var backupInterface = NewAccount(NewEmail());
            // An account without backups throws here rather than giving an empty calendar.
            Assert.Throws<BackupNotFoundException>(() => backupInterface.GetCalendarModel());

            backupInterface.Append(WriteBackupFile(BackupFilename, "cópia 1"), false);
            backupInterface.Append(WriteBackupFile(BackupFilename, "cópia 2 maior"), false);

            var lastBackupDate = backupInterface.GetLastBackupDate();
            Assert.NotNull(lastBackupDate);
            Assert.True(Math.Abs((DateTime.Now - lastBackupDate.Value).TotalMinutes) < 5);

            var marks = MarksOf(backupInterface, lastBackupDate.Value);
            Assert.Equal(2, marks.Length);
            Assert.Equal("cópia 1", Download(backupInterface, marks[0].Id));
            Assert.Equal("cópia 2 maior", Download(backupInterface, marks[1].Id));

            var usage = backupInterface.GetDiskUsage();
            Assert.Equal(BackupServerFixture.DiskSize, usage.TotalSize);
            // Usage counts UTF-8 bytes, not characters. "cópia 1" is 8 bytes and "cópia 2 maior"
            // is 14, because ó takes two bytes, for 22 in all.
            Assert.Equal(Encoding.UTF8.GetByteCount("cópia 1") + Encoding.UTF8.GetByteCount("cópia 2 maior"), usage.UsedSize);
        }

        [Fact]
        public void ADownloadedBackupLeavesNoTemporaryFileOnceRead()
        {
            var backupInterface = NewAccount(NewEmail());
            backupInterface.Append(WriteBackupFile(BackupFilename, "cópia"), false);
            var mark = MarksOf(backupInterface, backupInterface.GetLastBackupDate().Value).Single();

            string fileName;
            using (var stream = (FileStream) backupInterface.DownloadRef(mark.Id))
            {
                fileName = stream.Name;
                Assert.Equal("cópia", new StreamReader(stream, Encoding.UTF8).ReadToEnd());
            }

            // Closing the downloaded stream must remove its temporary file.
            Assert.False(File.Exists(fileName));
        }

        [Fact]
        public void HandlerCreatesTheAccountOnceAndSendsTheBackupUnderItsName()
        {
            // A unique namespace keeps this test's stored login apart from other runs. The finally
            // block clears it.
            var productNs = "caldazo.teste." + Guid.NewGuid().ToString("N");
            try
            {
                var handler = new TestBackupHandler(productNs);
                Assert.False(handler.HasLogin());
                handler.CreateUser(NewEmail());
                Assert.True(handler.HasLogin());
                Assert.Null(handler.GetLastBackupDate());

                // The idle process sends the database copy as it is named on disk.
                handler.Append(WriteBackupFile("academy.fdb", "banco de dados"));

                // A later start reads the account from the registry and creates none.
                var nextHandler = new TestBackupHandler(productNs);
                Assert.True(nextHandler.HasLogin());
                // A second address here would give an account with no backups. A non-null date
                // below shows the stored login was kept.
                nextHandler.CreateUser(NewEmail());
                var lastBackupDate = nextHandler.GetLastBackupDate();
                Assert.NotNull(lastBackupDate);
                Assert.Equal(DateTime.Now.Date, lastBackupDate.Value.Date);
            }
            finally
            {
                // Runs even when an assert fails, so no stored login is left for a later run.
                new GlobalParameters(productNs).Clear();
            }
        }

        [Fact]
        public void WrongLoginIsRefusedAndCallsWithoutLoginGetStatus433()
        {
            var email = NewEmail();
            var loggedIn = NewAccount(email);
            loggedIn.Append(WriteBackupFile(BackupFilename, "dados"), false);
            var markId = MarksOf(loggedIn, loggedIn.GetLastBackupDate().Value).Single().Id;

            var backupInterface = new CaldazoBackupInterface(ProductNs, BackupFilename);
            Assert.False(backupInterface.IsLoginValid(email, "errada"));
            // IsLoginValid only answers false, while Login throws on a wrong password.
            Assert.Throws<InvalidOperationException>(() => backupInterface.Login(email, "errada"));
            Assert.False(backupInterface.IsLoggedIn);

            // Without a login the server answers status 433 with this message, for queries and
            // downloads alike.
            var ex = Assert.Throws<WebChannelCommunicationException>(() => backupInterface.GetLastBackupDate());
            Assert.Equal(433, ex.ErrorCode);
            Assert.Equal("Usuário ou senha inválidos.", ex.ErrorMessage);
            Assert.Equal(433, Assert.Throws<WebChannelCommunicationException>(() => backupInterface.DownloadRef(markId)).ErrorCode);
            // Append fails on the client with NotLoggedInException instead of a 433.
            Assert.Throws<NotLoggedInException>(() => backupInterface.Append(WriteBackupFile(BackupFilename, "x"), false));
        }

        [Fact]
        public void FullDiskRefusesTheBackupUnlessAutoFreeMakesRoom()
        {
            var backupInterface = NewAccount(NewEmail());
            // Tests in one class run one at a time, and the finally block restores the quota for
            // the rest.
            _fixture.Server.DiskSize = 100;
            try
            {
                backupInterface.Append(WriteBackupFile(BackupFilename, new string('a', 60)), false);
                var secondBackup = WriteBackupFile(BackupFilename, new string('b', 60));
                // 60 + 60 = 120 bytes exceeds the 100-byte quota.
                Assert.Throws<DiskOverflowException>(() => backupInterface.Append(secondBackup, false));

                // With auto-free on, the older copy is removed to make room, so only the second
                // remains and usage is 60.
                backupInterface.Append(secondBackup, true);
                var marks = MarksOf(backupInterface, backupInterface.GetLastBackupDate().Value);
                Assert.Equal(new string('b', 60), Download(backupInterface, marks.Single().Id));
                Assert.Equal(60, backupInterface.GetDiskUsage().UsedSize);
            }
            finally
            {
                _fixture.Server.DiskSize = BackupServerFixture.DiskSize;
            }
        }

        [Fact]
        public void CleanupRemovesTheVersionsBeforeTheDate()
        {
            var backupInterface = NewAccount(NewEmail());
            backupInterface.Append(WriteBackupFile(BackupFilename, "antiga"), false);
            // Sleeping on both sides keeps the cutoff strictly between the two uploads despite
            // coarse clock steps.
            Thread.Sleep(50);
            var cutoff = DateTime.Now;
            Thread.Sleep(50);
            backupInterface.Append(WriteBackupFile(BackupFilename, "nova"), false);

            backupInterface.DiskCleanup(cutoff);

            var marks = MarksOf(backupInterface, backupInterface.GetLastBackupDate().Value);
            Assert.Equal("nova", Download(backupInterface, marks.Single().Id));

            // A cutoff a minute ahead removes every version, so the account is back to having no
            // backup at all.
            backupInterface.DiskCleanup(DateTime.Now.AddMinutes(1));
            Assert.Throws<BackupNotFoundException>(() => backupInterface.GetLastBackupDate());
            Assert.Equal(0, backupInterface.GetDiskUsage().UsedSize);
        }
    }
}
