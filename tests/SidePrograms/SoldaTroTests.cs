using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Mir.Client.Lib;
using CloudServiceStub;
using Microsoft.CSharp;
using MirRelay;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.SidePrograms
{
    /// <summary>
    /// The launcher (021 SoldaTro) against the cloud service stand-in (setting CloudServiceUrl) and
    /// the Mir relay stand-in. Its form runs in an application domain whose configuration holds
    /// MirServerAddress/MirPort of the relay, as SoldaTro.exe.config does, and in a folder whose
    /// Intellibody.exe is a stand-in written here that records the command line it was started with.
    /// </summary>
    public class SoldaTroTests : IDisposable
    {
        private const string Email = "ana@academia.com.br";
        private const string Password = "segredo";

        private readonly RelayServer _relay = new RelayServer(IPAddress.Loopback, 0);
        private readonly CloudServiceServer _cloud = new CloudServiceServer(FreePort());
        private readonly TcpListener _centro = new TcpListener(IPAddress.Parse("127.0.0.2"), 0);
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "soldatro-" + Guid.NewGuid().ToString("N"));

        public SoldaTroTests()
        {
            _relay.Start();
            _centro.Start();
            _cloud.Start();
            // Two databases for this user (one up by its database port, one reached by the Mir peer of its licence), one for another password.
            _cloud.Allow(Email, Password, new CloudDatabase { Name = "centro", Description = "Unidade Centro", InternetIp = "127.0.0.2",
                LocalIp = "127.0.0.2", Port = ((IPEndPoint)_centro.LocalEndpoint).Port, DatabaseLocation = "/srv/centro/", LicenseId = 41 });
            // This port is not the one the "centro" listener took, so "norte" being Online depends
            // on the peer 42.server registered below.
            _cloud.Allow(Email, Password, new CloudDatabase { Name = "norte", Description = "Unidade Norte", InternetIp = "127.0.0.3",
                LocalIp = "127.0.0.3", Port = 1, DatabaseLocation = "/srv/norte/", LicenseId = 42 });
            _cloud.Allow(Email, "outra", new CloudDatabase { Name = "sul", Description = "Unidade Sul", InternetIp = "127.0.0.4", Port = 1 });

            Directory.CreateDirectory(_dir);
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(_dir, "Intellibody.exe") },
                "class Intellibody { static void Main(string[] args) { System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + \"args.txt\", string.Join(\"|\", args)); } }");
            Assert.False(compiled.Errors.HasErrors);
            File.WriteAllText(Path.Combine(_dir, "SoldaTro.config"),
                "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"MirServerAddress\" value=\"127.0.0.1\"/>" +
                "<add key=\"MirPort\" value=\"" + _relay.Port + "\"/></appSettings></configuration>");
        }

        public void Dispose()
        {
            _cloud.Dispose();
            _centro.Stop();
            _relay.Dispose();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ListsTheLocalAndTheAllowedDatabasesAndStartsTheProgramOnTheChosenOne()
        {
            // A separate domain is the only way to give the launcher its own configuration file.
            // ApplicationBase stays here so the test assemblies still load.
            var domain = AppDomain.CreateDomain("SoldaTro", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(_dir, "SoldaTro.config")
            });
            var oldDirectory = Environment.CurrentDirectory;
            // The current directory belongs to the whole process, not to the domain, so the
            // finally restores it.
            Environment.CurrentDirectory = _dir;
            try
            {
                domain.SetData("dir", _dir);
                domain.SetData("cloud", _cloud.Url);
                // The callback runs in the other domain and reports back only through SetData,
                // with strings and string arrays.
                domain.DoCallBack(RunLauncher);
                // Checked first, because a failure leaves "started" unset.
                Assert.True(domain.GetData("error") == null, (string)domain.GetData("error"));
                var started = (string[])domain.GetData("started");

                Assert.Equal(new[] { "Sistema Local", "Unidade Centro", "Unidade Norte" }, (string[])domain.GetData("listed"));
                Assert.Equal(new[] { "Online", "Online", "Online" }, (string[])domain.GetData("status"));
                Assert.Equal("cloud|127.0.0.2|" + ((IPEndPoint)_centro.LocalEndpoint).Port + "|/srv/centro/ ", started[0]);
                // The trailing space belongs to the last argument, since string.Join adds nothing
                // after it.
                Assert.Equal("mir|42.server|127.0.0.1|3050|/srv/norte/ ", started[1]);
                Assert.Equal("local|127.0.0.1|3050|" + _dir + "/ ", started[2]);
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
                AppDomain.Unload(domain);
            }
        }

        // Runs in the launcher's domain (its failures go back as text).
        private static void RunLauncher()
        {
            try
            {
                Launch();
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("error", ex.ToString());
            }
        }

        private static void Launch()
        {
            var dir = (string)AppDomain.CurrentDomain.GetData("dir");
            // The cloud service is the stand-in (setting CloudServiceUrl).
            var userKey = SingletonPattern<AppRegistry>.Instance.UserKey;
            var oldCloudUrl = userKey.GetValue("CloudServiceUrl");
            userKey.SetValue("CloudServiceUrl", AppDomain.CurrentDomain.GetData("cloud"));
            try
            {
                Run(dir);
            }
            finally
            {
                // DeleteValue with false does not throw when the value is already gone.
                if (oldCloudUrl == null)
                    userKey.DeleteValue("CloudServiceUrl", false);
                else
                    userKey.SetValue("CloudServiceUrl", oldCloudUrl);
            }
        }

        private static void Run(string dir)
        {
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());
            // The local database, as the program's setup leaves it.
            SingletonPattern<AppRegistry>.Instance.DatabaseLocation = dir + "/";
            SingletonPattern<AppRegistry>.Instance.DatabaseServerAddress = "127.0.0.1";

            using (var server = new MirPeer("42.server"))
            {
                var registered = new ManualResetEvent(false);
                server.OnConnect += (sender, args) => registered.Set();
                server.Connect("127.0.0.1");
                // The peer must be registered with the relay before the form checks "norte".
                Assert.True(registered.WaitOne(5000));

                Form form = null;
                var ready = new ManualResetEvent(false);
                var ui = new Thread(() =>
                {
                    form = (Form)Activator.CreateInstance(typeof(SoldaTro.MainForm));
                    form.Shown += (sender, args) => ready.Set();
                    Application.Run(form);
                });
                // Windows Forms needs an STA thread. The form is created on it, so Invoke runs
                // there.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ready.WaitOne(20000));
                var list = (ListView)Field(form, "lstAccessProfile");
                // Column i of every row: 0 is the name, 2 the status.
                Func<int, string[]> items = i => (string[])form.Invoke(new Func<string[]>(() =>
                    list.Items.Cast<ListViewItem>().Select(item => item.SubItems[i].Text).ToArray()));
                try
                {
                    Assert.True(WaitFor(() => items(0).Length == 1), "the local database was not listed");

                    // The user types e-mail and password; leaving the fields reloads the list.
                    form.Invoke(new Action(() =>
                    {
                        ((Control)Field(form, "htbEmail")).Text = Email;
                        ((Control)Field(form, "txtPassword")).Text = Password;
                        // Setting Text raises no Validated event, so the handler is invoked
                        // directly to reload the list.
                        Call(form, "txtPassword_Validated", form, EventArgs.Empty);
                    }));
                    // Only e-mail and password rows count: "sul" belongs to another password, so
                    // the expected count of three is the local row plus "centro" and "norte".
                    Assert.True(WaitFor(() => items(0).Length == 3 && items(2).All(s => s == "Online")), "the databases were not listed and found up: " +
                        string.Join(", ", items(0)) + " / " + string.Join(", ", items(2)));
                    AppDomain.CurrentDomain.SetData("listed", items(0));
                    AppDomain.CurrentDomain.SetData("status", items(2));

                    // Each one chosen with OK: the program is started on it.
                    var started = new[] { "Unidade Centro", "Unidade Norte", "Sistema Local" }.Select(name =>
                    {
                        // Removes the previous run's file, so the wait below only sees this run's.
                        File.Delete(Path.Combine(dir, "args.txt"));
                        form.Invoke(new Action(() =>
                        {
                            // Only the named row may be selected when OK is clicked.
                            list.SelectedItems.Clear();
                            list.Items.Cast<ListViewItem>().Single(item => item.Text == name).Selected = true;
                            Call(form, "btOK_Click", form, EventArgs.Empty);
                        }));
                        Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "args.txt"))), "Intellibody.exe was not started on " + name);
                        // File.Exists can turn true before WriteAllText has finished, so the read
                        // waits a little.
                        Thread.Sleep(200);
                        return File.ReadAllText(Path.Combine(dir, "args.txt"));
                    }).ToArray();
                    AppDomain.CurrentDomain.SetData("started", started);
                }
                finally
                {
                    // The user closes the window (Fechar) once no verification is under way: the timer that starts
                    // them is stopped first, as TalnoZa's AsynchronousAction cannot be ended while one is starting.
                    form.Invoke(new Action(() => ((System.Windows.Forms.Timer)Field(form, "timerVerifyServers")).Enabled = false));
                    // Lets a verification that had already started finish before the form closes.
                    Thread.Sleep(1000);
                    form.Invoke(new Action(form.Close));
                    // Its end (TalnoZa's IntelliDispose.Terminate) waits up to a minute under Mono for TalnoZa's
                    // background forms.
                    ui.Join(70000);
                }
            }
        }

        private static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        private static void Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        private static bool WaitFor(Func<bool> condition)
        {
            // At most 150 checks 200 ms apart, about 30 s. The first check runs without a sleep
            // before it.
            for (var i = 0; i < 150; i++, Thread.Sleep(200))
                if (condition())
                    return true;
            return false;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The port is released, so the cloud server can bind it.
            listener.Stop();
            return port;
        }
    }
}
