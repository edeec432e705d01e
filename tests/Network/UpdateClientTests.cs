using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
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
        private readonly RegistryKey _userKey = Registry.CurrentUser.CreateSubKey("Caldazo").CreateSubKey("BodyBuilder");
        private readonly UpdateServiceServer _server;
        private Process _toClose;

        public UpdateClientTests()
        {
            _server = new UpdateServiceServer(FreePort(), Path.Combine(_root, "server"));
            _server.Start();
            _userKey.SetValue("UpdateServer", _server.BaseUrl);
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
            File.WriteAllText(Path.Combine(serverPacks, "ignore.txt"), "config.ini\n");

            // The installation: its update configuration, a local setting, and the owner program
            // (a script that records the arguments it is restarted with).
            string baseDir = Dir("app");
            File.WriteAllText(Path.Combine(baseDir, "UpdateConfiguration.xml"),
                "<UpdateConfiguration><ApplicationNamespace>caldazo.bodybuilder</ApplicationNamespace>" +
                "<InfoKey>chave</InfoKey><ProcessessToClose></ProcessessToClose></UpdateConfiguration>");
            File.WriteAllText(Path.Combine(baseDir, "config.ini"), "local");
            string owner = Path.Combine(baseDir, "owner.exe");
            File.WriteAllText(owner, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/restarted.txt\"\n");
            Process.Start("chmod", "+x " + owner).WaitForExit();

            // A running program the update must close: a mono program under its own name.
            string toClose = Path.Combine(Dir("run"), "ibfechar.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServiceStub.exe"), toClose);
            _toClose = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", toClose, FreePort(), _root))
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });

            string workPacks = Path.Combine(_root, "work", "packs") + "/";
            var updater = Process.Start(new ProcessStartInfo("mono", string.Format(
                "\"{0}\" ownerprocess:owner ownerprocessArgs:\"xxxum doisxxx tres\" localpacks:\"{1}\" baseDirectory:\"{2}/\" processesToClose:ibfechar /u",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateClient.exe"), workPacks, baseDir)) { UseShellExecute = false });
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
            for (int i = 0; i < 50 && !File.Exists(restarted); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal("um dois\ntres\n", File.ReadAllText(restarted));
        }
    }
}
