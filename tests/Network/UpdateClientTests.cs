using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Update;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using TalnoZa.Patterns;
using UpdateServiceStub;
using Xunit;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// UpdateClient.exe (052) run as the program starts it, under Xvfb, against the update server
    /// stand-in, which the registry values UpdateServer and Proxy\TestPage point at.
    /// </summary>
    public class UpdateClientTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "caldazo-update-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The key the program and UpdateClient read. Only the values set here are removed in
        /// Dispose, and the keys stay.
        /// </summary>
        private readonly RegistryKey _userKey = Registry.CurrentUser.CreateSubKey("Caldazo").CreateSubKey("BodyBuilder");
        private readonly UpdateServiceServer _server;
        private Process _toClose;

        public UpdateClientTests()
        {
            _server = new UpdateServiceServer(FreePort(), Path.Combine(_root, "server"));
            _server.Start();
            _userKey.SetValue("UpdateServer", _server.BaseUrl);
            // Flushed so the separate UpdateClient process sees the value.
            _userKey.Flush();
            using (var proxyKey = _userKey.CreateSubKey("Proxy"))
                proxyKey.SetValue("TestPage", _server.RootUrl);
        }

        public void Dispose()
        {
            _userKey.DeleteValue("UpdateServer", false);
            _userKey.Flush();
            using (var proxyKey = _userKey.CreateSubKey("Proxy"))
                proxyKey.DeleteValue("TestPage", false);
            _server.Dispose();
            // ibfechar is still running when the test failed before the updater closed it.
            if (_toClose != null && !_toClose.HasExited) _toClose.Kill();
            Directory.Delete(_root, true);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private string Dir(params string[] parts)
        {
            string path = Path.Combine(_root, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void PackIsDownloadedAndDeployedThenListedProcessesClosedAndOwnerRestarted()
        {
            // The pack on the server; config.ini is in its ignore list.
            string serverPacks = Dir("server", "caldazo.bodybuilder");
            using (var zip = new ZipOutputStream(File.Create(Path.Combine(serverPacks, "2.5.0.0.zip"))))
            {
                foreach (var entry in new[] { "Intellibody.dll", "res/dados.txt", "config.ini" })
                {
                    zip.PutNextEntry(new ZipEntry(entry));
                    byte[] data = Encoding.UTF8.GetBytes("novo " + entry);
                    zip.Write(data, 0, data.Length);
                }
            }
            // config.ini is in the pack but listed as ignored, so the local copy must keep
            // "local".
            File.WriteAllText(Path.Combine(serverPacks, "ignore.txt"), "config.ini\n");

            // The installation: its update configuration, a local setting, and the owner program
            // (a script that records the arguments it is restarted with).
            string baseDir = Dir("app");
            File.WriteAllText(Path.Combine(baseDir, "UpdateConfiguration.xml"),
                "<UpdateConfiguration><ApplicationNamespace>caldazo.bodybuilder</ApplicationNamespace>" +
                "<InfoKey>chave</InfoKey><ProcessessToClose></ProcessessToClose></UpdateConfiguration>");
            File.WriteAllText(Path.Combine(baseDir, "config.ini"), "local");
            string owner = Path.Combine(baseDir, "owner.exe");
            // The script writes each argument it receives on its own line. chmod makes it runnable
            // as the owner program.
            File.WriteAllText(owner, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/restarted.txt\"\n");
            Process.Start("chmod", "+x " + owner).WaitForExit();

            // A running program the update must close: a mono program under its own name.
            string toClose = Path.Combine(Dir("run"), "ibfechar.exe");
            // A copy of the stub under the name ibfechar.exe, so its process matches
            // processesToClose:ibfechar.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServiceStub.exe"), toClose);
            _toClose = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", toClose, FreePort(), _root))
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });

            string workPacks = Path.Combine(_root, "work", "packs") + "/";
            // "xxxum doisxxx tres" must reach the owner as two arguments, "um dois" and "tres",
            // which is what restarted.txt is checked against.
            var updater = Process.Start(new ProcessStartInfo("mono", string.Format(
                "\"{0}\" ownerprocess:owner ownerprocessArgs:\"xxxum doisxxx tres\" localpacks:\"{1}\" baseDirectory:\"{2}/\" processesToClose:ibfechar /u",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateClient.exe"), workPacks, baseDir)) { UseShellExecute = false });
            // Killed after 120 s so a hung updater does not outlive the test.
            if (!updater.WaitForExit(120000))
            {
                updater.Kill();
                Assert.Fail("UpdateClient não terminou");
            }

            Assert.True(File.Exists(Path.Combine(workPacks, "2.5.0.0.zip")));
            Assert.Equal("novo Intellibody.dll", File.ReadAllText(Path.Combine(baseDir, "Intellibody.dll")));
            Assert.Equal("novo res/dados.txt", File.ReadAllText(Path.Combine(baseDir, "res", "dados.txt")));
            Assert.Equal("local", File.ReadAllText(Path.Combine(baseDir, "config.ini")));
            Assert.True(_toClose.WaitForExit(5000), "ibfechar não foi fechado");

            string restarted = Path.Combine(baseDir, "restarted.txt");
            // The owner is restarted without waiting, so the file is awaited for up to 50 × 100 ms
            // = 5 s.
            for (int i = 0; i < 50 && !File.Exists(restarted); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal("um dois\ntres\n", File.ReadAllText(restarted));
        }

        [Fact]
        public void AtualizarStartsTheUpdaterFromTheWorkFolderAndThePackIsApplied()
        {
            // The server offers a version above the running one.
            using (var zip = new ZipOutputStream(File.Create(Path.Combine(Dir("server", "caldazo.bodybuilder"), "99.1.0.0.zip"))))
            {
                zip.PutNextEntry(new ZipEntry("atualizado-99.1.txt"));
                byte[] data = Encoding.UTF8.GetBytes("versão 99.1");
                zip.Write(data, 0, data.Length);
            }
            // The program's folder holds its update configuration, so it looks for updates.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory + "/";
            string config = Path.Combine(baseDir, UpdateConfiguration.FILE_NAME);
            string deployed = Path.Combine(baseDir, "atualizado-99.1.txt");
            File.WriteAllText(config, "<UpdateConfiguration><ApplicationNamespace>caldazo.bodybuilder</ApplicationNamespace>" +
                "<InfoKey>chave</InfoKey><ProcessessToClose></ProcessessToClose></UpdateConfiguration>");
            // The program's own domain has its folder, with the trailing '/', as its base.
            var domain = AppDomain.CreateDomain("Caldazo.Tests", null, new AppDomainSetup { ApplicationBase = baseDir });
            string updater = null;
            try
            {
                domain.DoCallBack(Atualizar);
                Assert.Null(domain.GetData("message"));
                Assert.True((bool)domain.GetData("started"));
                // Backslashes are turned into '/' so the path matches the command lines read from
                // /proc.
                updater = ((string)domain.GetData("updater")).Replace('\\', '/');

                Assert.Equal(File.ReadAllBytes(Path.Combine(baseDir, "UpdateClient.exe")), File.ReadAllBytes(updater));
                Assert.Contains(Process.GetProcesses(), p => CommandLine(p).Contains(updater));
                // Up to 1200 × 100 ms = 120 s for the updater to download and deploy the pack.
                for (int i = 0; i < 1200 && !File.Exists(deployed); i++) System.Threading.Thread.Sleep(100);
                Assert.Equal("versão 99.1", File.ReadAllText(deployed));
            }
            finally
            {
                AppDomain.Unload(domain);
                // The updater then restarts its owner, here the test host's domain name, which is
                // no program: it is ended here.
                foreach (var process in Process.GetProcesses().Where(p => updater != null && CommandLine(p).Contains(updater)))
                    process.Kill();
                File.Delete(config);
                File.Delete(deployed);
                if (updater != null)
                    File.Delete(Path.Combine(Path.GetDirectoryName(updater), "packs", "99.1.0.0.zip"));
            }
        }

        // FrmMain's "Atualizar", in the program's domain; a message box ("Não foi possivel executar
        // a atualização") is answered and kept.
        private static void Atualizar()
        {
            // A Forms timer ticks only while a message loop runs, which a modal message box
            // provides. A null "message" means no box was shown.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                AppDomain.CurrentDomain.SetData("message", box.Text);
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
            AppDomain.CurrentDomain.SetData("started", UpdateConfiguration.Instance.ConfigFileExist() &&
                new UpdateManager().ProcessQuickUpdate("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey, true));
            timer.Dispose();
            AppDomain.CurrentDomain.SetData("updater", SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "UpdateClient.exe");
        }

        private static string CommandLine(Process process)
        {
            // cmdline holds the arguments separated by NUL characters. A process that has already
            // ended gives an IOException and an empty string.
            try { return File.ReadAllText("/proc/" + process.Id + "/cmdline").Replace('\\', '/'); }
            catch (IOException) { return string.Empty; }
        }
    }
}
