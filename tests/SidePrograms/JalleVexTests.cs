using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

namespace Caldazo.Tests.SidePrograms
{
    public class JalleVexTests
    {
        // The service run as the README says: mono-service -l:<lock> -d:<dir> JalleVex.exe, with <dir>/service.config
        // pointing FolderPath at a folder whose TeldazoServer.exe is a stand-in written here (a managed exe that only waits).
        [Fact]
        public void Service_StartsRestartsAndStopsTeldazoServer()
        {
            var dir = Path.Combine(Path.GetTempPath(), "jallevex-" + Guid.NewGuid().ToString("N"));
            var folder = Path.Combine(dir, "Teldazo");
            Directory.CreateDirectory(folder);
            var child = Path.Combine(folder, "TeldazoServer.exe");
            // The child only sleeps forever, so any exit or new pid comes from this test or the
            // service.
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = child },
                "class TeldazoServer { static void Main() { System.Threading.Thread.Sleep(-1); } }");
            Assert.False(compiled.Errors.HasErrors);
            File.WriteAllText(Path.Combine(dir, "service.config"), "<ServiceConfig><FolderPath>" + folder + "</FolderPath></ServiceConfig>");

            var lockFile = Path.Combine(dir, "JalleVex.lock");
            // The lock file receives the service's pid, used below to send SIGTERM. -d makes dir
            // the working directory, where service.config is read.
            var service = Process.Start(new ProcessStartInfo("mono-service",
                "--debug -l:" + lockFile + " -d:" + dir + " " + typeof(JalleVex.MainService).Assembly.Location) { UseShellExecute = false });
            try
            {
                Assert.True(WaitFor(() => Children(child).Length == 1), "the service did not start TeldazoServer");
                var first = Children(child)[0];

                // A child with no window is never taken for hung (Process.Responding is false under Mono).
                Thread.Sleep(11000);
                // The same single pid after the wait shows the service neither restarted the child
                // nor added another.
                Assert.Equal(new[] { first }, Children(child));

                Process.GetProcessById(first).Kill();
                // A restart is recognised by a different pid.
                Assert.True(WaitFor(() => Children(child).Length == 1 && Children(child)[0] != first), "the service did not restart TeldazoServer");

                Process.Start("kill", "-TERM " + File.ReadAllText(lockFile).Trim()).WaitForExit();
                Assert.True(service.WaitForExit(30000), "the service did not end on SIGTERM");
                // Stopping the service also ends its child.
                Assert.Empty(Children(child));
            }
            finally
            {
                // Cleanup runs even after a failed assertion, so no service or child is left
                // running.
                if (!service.HasExited)
                    service.Kill();
                foreach (var pid in Children(child))
                    Process.GetProcessById(pid).Kill();
                Directory.Delete(dir, true);
            }
        }

        private static int[] Children(string exe) =>
            Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(name => name.All(char.IsDigit)).Where(name =>
            {
                // A process matches when one of its arguments is exactly the exe path. Processes
                // that exit while being read raise IOException and are skipped.
                try { return File.ReadAllText("/proc/" + name + "/cmdline").Split('\0').Contains(exe); }
                catch (IOException) { return false; }
            }).Select(int.Parse).ToArray();

        private static bool WaitFor(Func<bool> condition)
        {
            // 100 tries 200 ms apart, about 20 seconds before giving up.
            for (var i = 0; i < 100; i++, Thread.Sleep(200))
                if (condition())
                    return true;
            return false;
        }
    }
}
