using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Backup;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
using Caldazo.Academy.Lib.Util;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using RazorEngine;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// 001's services: the Razor reports (report base and printed receipt) and the local backup
    /// idle process as the program registers it.
    /// </summary>
    public class ServicesTests
    {
        [Fact]
        public void RazorReportRendersTheFilterModel()
        {
            // As DlgReportRazorBase.GenerateReport does: the GenericFilter becomes a ReportModel with
            // the font scale, compiled and run with the ReportModel type.
            var filter = new GenericFilter { Values = new Hashtable { { "Aluno", "Ana & Bia" }, { "Total", 3 } } };
            var model = new ReportModel(filter) { FontScale = 120 };
            const string template = "@using Caldazo.Academy.Lib.Sections.Reports.RazorUtils\n" +
                                    "@Raw(ReportStyle.RenderGeneralStyle(Model.FontScale))" +
                                    "<p>@Model.Values[\"Aluno\"]: @Model.Values[\"Total\"]</p>" +
                                    "@if ((int)Model.Values[\"Total\"] > 2) {<b>muitos</b>}";

            var html = Engine.Razor.RunCompile(template, "report-" + Guid.NewGuid(), typeof(ReportModel), model);

            // 120% of the 12pt base.
            Assert.Contains("font-size:" + 14.40m + "pt", html.Replace(" ", ""));
            Assert.Contains("<p>Ana &amp; Bia: 3</p>", html);
            Assert.Contains("<b>muitos</b>", html);
        }

        [Fact]
        public void PaymentReceiptIsPrintedThroughItsRazorTemplate()
        {
            var receipt = new Receipt
            {
                Id = 15,
                Description = "Mensalidade de março",
                ReceiptDate = new DateTime(2024, 3, 5, 10, 30, 0),
                BruteValue = 150m,
                DiscountValue = 10m,
                LiquidValue = 140m
            };

            var html = WebUtility.HtmlDecode(ReceiptUtil.MakePaymentReceiptToPrintbyRazor(receipt, 48, 2));

            // One block per copy, each with the receipt's data.
            Assert.Equal(2, Regex.Matches(html, "Recibo nº 15").Count);
            Assert.Contains("Mensalidade de março", html);
            Assert.Contains("05/03/2024 10:30", html);
            Assert.Contains(140m.ToString("C"), html);
        }

        [Fact]
        public void BackupIdleProcessWritesTheDatabaseCopyIntoTheBackupFolder()
        {
            var folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            var dir = Path.Combine(folder, "backup-" + Guid.NewGuid().ToString("N")) + "/";
            var target = dir + "copies";
            Directory.CreateDirectory(target);
            // The Firebird server (user firebird) creates the database file in this folder.
            System.Diagnostics.Process.Start("chmod", "1777 " + dir).WaitForExit();

            // The program's start: local <host> <port> <path>, the database file ACADEMY.FDB in it.
            var args = new[] { "local", "127.0.0.1", "3050", dir };
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            FbConnection.CreateDatabase(manager.RemoteConnectionString, 4096, false, true);
            try
            {
                // The settings the backup reads: where the database is, and where and whether to copy.
                SingletonPattern<AppRegistry>.Instance.DatabaseLocation = dir;
                SimpleBackupCopyProvider.Instance.Properties.BackupDir = target;
                SimpleBackupCopyProvider.Instance.Properties.Online = true;
                BackupIdleProcess.BackupKey.CreateSubKey(SimpleBackupCopyProvider.PROVIDER_NAME).DeleteValue("SetNextExecution", false);

                manager.RegisterDatabaseIdleProcess();
                NotificationSender.Instance.GetIdleProcesss("Backup").DoProcess();

                var copy = Directory.GetFiles(target, "Backup_*.ibk").Single();
                using (var zip = new ZipFile(copy))
                {
                    Assert.True(zip.TestArchive(true));
                    var entry = zip.Cast<ZipEntry>().Single();
                    Assert.EndsWith("academy.fdb", entry.Name.ToLower());
                    Assert.Equal(new FileInfo(dir + "ACADEMY.FDB").Length, entry.Size);
                }
            }
            finally
            {
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(manager.RemoteConnectionString);
                Directory.Delete(dir, true);
            }
        }
    }
}
