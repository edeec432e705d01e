using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace UpdateClient
{
    class ProcessUtil
    {
        /// <summary>
        /// Under Mono on Linux a program run by mono is named "mono-sgen"; its own name is that of
        /// the .exe in its command line (/proc/&lt;id&gt;/cmdline).
        /// </summary>
        private static bool IsNamed(Process process, string processName)
        {
            try
            {
                if (process.ProcessName.ToLower() == processName.ToLower())
                    return true;
                string cmdline = "/proc/" + process.Id + "/cmdline";
                return File.Exists(cmdline) && File.ReadAllText(cmdline).Split('\0')
                    .Any(arg => arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                        && Path.GetFileNameWithoutExtension(arg.Replace('\\', '/')).ToLower() == processName.ToLower());
            }
            catch (Exception e) when (e is IOException || e is InvalidOperationException)
            {
                // The process ended meanwhile.
                return false;
            }
        }

        // tempo que esperará o servidor de segurança
        // dependendo do PC este tempo pode ser muito curto,
        // então estou esperando até 10 segundos pela morte do processo.
        public static void CloseProcess(String processName)
        {
            // Names are compared case-insensitively, so "Setup" and "setup" both match.
            var processes = Process.GetProcesses().Where(process => IsNamed(process, processName)).ToArray();
            int wait = 0;
            // Polls once a second for at most about 10 seconds, leaving each process time to exit
            // by itself before it is killed.
            while (processes.Any() && wait++ < 10)
            {
                Thread.Sleep(1000);
                processes = Process.GetProcesses().Where(process => IsNamed(process, processName)).ToArray();
            }

            if (processes.Any())
            {
                foreach (var process in processes)
                {
                    // Only processes still running after the wait reach this point; each is killed
                    // and then awaited so the caller never sees it alive.
                    process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
