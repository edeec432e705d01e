using System;
using System.Windows.Forms;

namespace UpdateClient
{
    static class Program
    {
        /// <summary>
        /// Arguments, as the program's UpdateManager passes them:
        /// ownerprocess:&lt;exe&gt; ownerprocessArgs:"..." localpacks:"&lt;dir&gt;" baseDirectory:"&lt;dir&gt;" processesToClose:a;b;c [/u]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string ownerProcess = string.Empty, ownerProcessArgs = string.Empty, localPacks = string.Empty, processesToClose = string.Empty;
            // Set before parsing so that /u can turn it on.
            GlobalOptions.Instance["unconditional"] = false;

            foreach (string arg in args)
            {
                // The split is at the first ':' only, so values may contain ':'. Example:
                // "localpacks:C:\Packs" gives the value "C:\Packs".
                int separator = arg.IndexOf(':');
                string value = separator < 0 ? string.Empty : arg.Substring(separator + 1);
                // Keys match in any case, unknown keys are ignored, and an argument without ':' is
                // matched whole, as "/u" is.
                switch ((separator < 0 ? arg : arg.Substring(0, separator)).ToLowerInvariant())
                {
                    case "ownerprocess": ownerProcess = value; break;
                    case "ownerprocessargs": ownerProcessArgs = value; break;
                    case "localpacks": localPacks = value; break;
                    // The base directory goes to a static on FrmMain, not through the constructor.
                    case "basedirectory": FrmMain.BaseDirectory = value; break;
                    case "processestoclose": processesToClose = value; break;
                    case "/u": GlobalOptions.Instance["unconditional"] = true; break;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(localPacks, ownerProcess, ownerProcessArgs, processesToClose));
        }
    }
}
