using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using LicenseServerStub;
using Xunit;

namespace Caldazo.Tests.AppContainer
{
    /// <summary>
    /// The program (bin/Intellibody.exe) started as a user starts it, on the test's X display.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void StartOnAnEmptyDatabaseBuildsTheSchemaAndEndsAtTheLicenceRefusal()
        {
            // An empty database file, in a folder the Firebird server (user firebird) may write.
            string root = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(root))
                root = "/tmp/caldazo-db";
            string folder = Path.Combine(root, "start-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            Process.Start("chmod", "1777 " + folder).WaitForExit();
            string connectionString = new FbConnectionStringBuilder
            {
                DataSource = "127.0.0.1", Port = 3050, UserID = "SYSDBA", Password = "masterkey",
                Database = folder + "ACADEMY.FDB", Pooling = false
            }.ToString();
            FbConnection.CreateDatabase(connectionString, 4096, false, true);

            using (var licenceServer = new LicenseServer(FreePort()))
            {
                licenceServer.Start();

                // The user's settings (HKCU Caldazo\BodyBuilder, Mono's registry under $HOME): the licence
                // server and the other hosts a start may call point at this machine.
                string home = Path.Combine(Path.GetTempPath(), "start-home-" + Guid.NewGuid().ToString("N"));
                string key = Path.Combine(home, ".mono/registry/CurrentUser/caldazo/bodybuilder");
                Directory.CreateDirectory(key);
                File.WriteAllText(Path.Combine(key, "values.xml"), "<values>"
                    + Setting("LicenseServer", licenceServer.BaseUrl)
                    + Setting("CloudServiceUrl", "http://127.0.0.1:1/Services/WebService.asmx")
                    + Setting("UpdateServer", "http://127.0.0.1:1/webupdate/")
                    + Setting("ErrorMailSmtp", "127.0.0.1")
                    + Setting("ErrorFilterUrl", "http://127.0.0.1:1/filter.txt")
                    + "</values>");

                var start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Intellibody.exe"))
                                                         + "\" local 127.0.0.1 3050 " + folder)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                start.EnvironmentVariables["HOME"] = home;
                start.EnvironmentVariables["TMPDIR"] = home;
                start.EnvironmentVariables["MONO_IOMAP"] = "all";

                var errors = new StringBuilder();
                bool messageDismissed = false;
                bool ended;
                using (Process program = Process.Start(start))
                {
                    program.ErrorDataReceived += (sender, e) => { lock (errors) errors.AppendLine(e.Data); };
                    program.OutputDataReceived += (sender, e) => { };
                    program.BeginErrorReadLine();
                    program.BeginOutputReadLine();

                    // The licence message waits for the user: Enter on it, as a user does.
                    DateTime deadline = DateTime.Now.AddMinutes(5);
                    while (!program.HasExited && !messageDismissed && DateTime.Now < deadline)
                    {
                        Thread.Sleep(1000);
                        messageDismissed = X11.PressEnterOnWindow("Intellibody - Licen");
                    }
                    ended = program.WaitForExit(60000);
                    if (!ended)
                        program.Kill();
                    program.WaitForExit();
                }

                Assert.True(messageDismissed, "no licence message appeared; the program wrote: " + errors);
                Assert.True(ended, "the program did not end after its licence message");
                Assert.True(licenceServer.Requests > 0);
                // The stand-in's refusal is what the program showed.
                Assert.Contains("Licença não encontrada para esta instalação", errors.ToString());
                Directory.Delete(home, true);
            }

            // The program's own updates built the schema on the empty database.
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                using (var command = new FbCommand("select database_version from update_table", connection))
                    Assert.Equal(1813, Convert.ToInt32(command.ExecuteScalar()));
            }
            FbConnection.DropDatabase(connectionString);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A module file in the program's folder that is no assembly stops the load of the modules
        /// with its own error, which the start then reports, instead of leaving no module list.
        /// </summary>
        [Fact]
        public void AModuleFileThatCannotBeLoadedStopsTheLoadWithItsError()
        {
            string broken = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrokenPlugin.dll");
            File.WriteAllText(broken, "não é um módulo");
            try
            {
                Assert.Throws<BadImageFormatException>(() => Caldazo.Academy.AppContainer.Plugin.AppLoader.Instance.LoadPlugins());
            }
            finally
            {
                File.Delete(broken);
            }
        }

        private static string Setting(string name, string value)
        {
            return "<value name=\"" + name + "\" type=\"string\">" + WebUtility.HtmlEncode(value) + "</value>";
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Key presses sent to a window of the X display ($DISPLAY), through libX11.</summary>
        private static class X11
        {
            private const int KeyPress = 2, KeyRelease = 3;
            private const long KeyPressMask = 1, KeyReleaseMask = 2;
            private const ulong XK_Return = 0xff0d;

            [StructLayout(LayoutKind.Sequential, Size = 192)]
            private struct XKeyEvent
            {
                public int type;
                public IntPtr serial;
                public int send_event;
                public IntPtr display;
                public IntPtr window;
                public IntPtr root;
                public IntPtr subwindow;
                public IntPtr time;
                public int x, y, x_root, y_root;
                public uint state;
                public uint keycode;
                public int same_screen;
            }

            [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
            [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
            [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
            [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
            [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
            [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XKeyEvent e);
            [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);

            /// <summary>Presses Enter on the first window whose title starts with title; false when there is none.</summary>
            public static bool PressEnterOnWindow(string title)
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                    return false;
                try
                {
                    IntPtr root = XDefaultRootWindow(display);
                    IntPtr window = Find(display, root, title);
                    if (window == IntPtr.Zero)
                        return false;
                    var e = new XKeyEvent
                    {
                        display = display, window = window, root = root, send_event = 1, same_screen = 1,
                        keycode = XKeysymToKeycode(display, new UIntPtr(XK_Return))
                    };
                    e.type = KeyPress;
                    XSendEvent(display, window, true, new IntPtr(KeyPressMask), ref e);
                    e.type = KeyRelease;
                    XSendEvent(display, window, true, new IntPtr(KeyReleaseMask), ref e);
                    XFlush(display);
                    return true;
                }
                finally
                {
                    XCloseDisplay(display);
                }
            }

            private static IntPtr Find(IntPtr display, IntPtr window, string title)
            {
                IntPtr root, parent, children;
                uint count;
                if (XQueryTree(display, window, out root, out parent, out children, out count) == 0)
                    return IntPtr.Zero;
                try
                {
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr child = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                        IntPtr name;
                        if (XFetchName(display, child, out name) != 0 && name != IntPtr.Zero)
                        {
                            string text = Marshal.PtrToStringAnsi(name);
                            XFree(name);
                            if (text.StartsWith(title, StringComparison.Ordinal))
                                return child;
                        }
                        IntPtr found = Find(display, child, title);
                        if (found != IntPtr.Zero)
                            return found;
                    }
                    return IntPtr.Zero;
                }
                finally
                {
                    if (children != IntPtr.Zero)
                        XFree(children);
                }
            }
        }
    }
}
