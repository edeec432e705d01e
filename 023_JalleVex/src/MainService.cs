/*
 * Runs a watchdog thread that keeps TeldazoServer running whenever no updateclient process exists,
 * and closes updateclient once it has been seen for more than five minutes. OnStart launches
 * MonitorProc on its own thread. OnStop clears _isRunning and closes the server so that thread's
 * blocking wait can end. StartProcess reuses or starts the server from the folder named in
 * service.config, and CloseProcess and IsProcess find processes by name across the whole machine.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Threading;

namespace JalleVex
{
    public class MainService : ServiceBase
    {
        private Process? _process;
        private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Checked by the monitor thread on each pass, but the thread only notices it after the
        /// server it is waiting on has exited.
        /// </summary>
        private bool _isRunning;
        private Thread? _monitorProc;
        private IContainer?  components;

        public MainService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            _isRunning = true;
            _monitorProc = new Thread(MonitorProc);
            _monitorProc.Start();
        }

        private void MonitorProc()
        {
            // updatePresent marks when updateclient was first seen. Starting with isPresent true
            // means an updateclient already running at service start is timed from that moment.
            var updatePresent = DateTime.Now;
            var isPresent = true;
            while (_isRunning)
                if (!Process.GetProcesses().Any(process => IsProcess(process, "updateclient")))
                {
                    isPresent = false;
                    _process = StartProcess();
                    // Blocks while the server lives, polling every 10 seconds. Only a process with
                    // a main window can be judged not responding, and then every TeldazoServer is
                    // closed, which ends this wait.
                    while (!_process.WaitForExit(10000))
                        if (_process.MainWindowHandle != IntPtr.Zero && !_process.Responding)
                        {
                            Trace.WriteLine(DateTime.Now + " - Não respondendo");
                            CloseProcess("TeldazoServer");
                        }

                    _autoResetEvent.Set();
                }
                else
                {
                    // Example: updateclient is first seen at 10:00:00, which sets updatePresent.
                    // Checks every 5 seconds keep finding it, and the first check after 10:05:00
                    // closes it, again on each pass until it is gone.
                    if (!isPresent)
                        updatePresent = DateTime.Now;
                    else if ((DateTime.Now - updatePresent).TotalMinutes > 5)
                    {
                        Trace.WriteLine(DateTime.Now + " - Atualizando ...");
                        CloseProcess("updateclient");
                    }

                    isPresent = true;
                    Thread.Sleep(5000);
                }
        }

        public static void CloseProcess(string processName)
        {
            Trace.WriteLine(DateTime.Now + " - CloseProcess");
            var processes = Process.GetProcesses().Where(process => IsProcess(process, processName)).ToArray();

            var count = 0;
            // count++ < 5 allows five rounds of asking each main window to close, each followed by
            // a 1-second wait and a rescan. Whatever survives is killed and waited for.
            while (processes.Any() && count++ < 5)
            {
                processes.ToList().ForEach(item => item.CloseMainWindow());
                Thread.Sleep(1000);
                processes = Process.GetProcesses().Where(process => IsProcess(process, processName)).ToArray();
            }

            if (processes.Any())
                foreach (var item in processes)
                {
                    item.Kill();
                    item.WaitForExit();
                }
        }

        private static bool IsProcess(Process process, string processName)
        {
            try
            {
                var name = process.ProcessName;
                // Under Mono a managed exe runs as "mono"/"mono-sgen": its own name is its first argument that is no option.
                if (name.StartsWith("mono") && File.Exists("/proc/" + process.Id + "/cmdline"))
                    name = Path.GetFileNameWithoutExtension(File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0').Skip(1).FirstOrDefault(arg => !arg.StartsWith("-")) ?? name);
                return name.ToLower().Equals(processName.ToLower());
            }
            catch (Exception)
            {
                return false; // the process ended meanwhile
            }
        }

        protected override void OnStop()
        {
            _isRunning = false;
            // Closing the server lets the monitor thread leave its WaitForExit loop and see the
            // cleared flag. It then gets 10 seconds before being aborted.
            CloseProcess("TeldazoServer");
            if (_monitorProc != null && !_monitorProc.Join(TimeSpan.FromSeconds(10)))
                _monitorProc.Abort();
        }

        private Process StartProcess()
        {
            Trace.WriteLine(DateTime.Now + " - StartProcess");
            var processes = Process.GetProcesses().Where(process => IsProcess(process, "teldazoserver")).ToArray();
            // Several copies are all closed and a fresh one started. Exactly one is adopted as is,
            // so the monitor may watch a process it did not start.
            switch (processes.Length)
            {
                case > 1:
                    CloseProcess("teldazoserver");
                    break;
                case 1:
                    return processes[0];
            }

            return Process.Start(new ProcessStartInfo(Path.Combine((string)GetApplicationDataFolder(), "TeldazoServer.exe")));
        }

        private static object GetApplicationDataFolder()
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ServiceConfig));
            // Reads service.config beside the executable on every server start. An empty or
            // nonexistent FolderPath falls back to public Documents plus Teldazo.
            var reader = new StringReader(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "service.config")));
            var serviceConfig = (ServiceConfig?)serializer.Deserialize(reader);

            if (serviceConfig != null && !string.IsNullOrEmpty(serviceConfig.FolderPath) && Directory.Exists(serviceConfig.FolderPath))
                return serviceConfig.FolderPath;

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Teldazo");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
    }
}
