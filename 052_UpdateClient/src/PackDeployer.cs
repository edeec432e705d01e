using System;
using System.IO;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

namespace UpdateClient
{
    /// <summary>
    /// Deploys a pack on a worker thread: closes the owner process and the processes to close
    /// (';'-separated names), then extracts every entry of the pack into the base directory,
    /// except the files of the ignore list. The events are raised on the worker thread.
    /// </summary>
    public class PackDeployer
    {
        public delegate void TraceHandler(string traceLine);

        private readonly SoftwarePack _pack;
        private readonly string _baseDirectory;
        private readonly string[] _ignoreList;
        private readonly string _ownerProcess;
        private readonly string _processesToClose;
        private volatile bool _cancelled;

        public event TraceHandler OnTrace;
        public event EventHandler ExceptionHappened;
        public event EventHandler DeployFinished;

        public PackDeployer(SoftwarePack pack, string baseDirectory, string[] ignoreList, string ownerProcess, string processesToClose)
        {
            _pack = pack;
            _baseDirectory = baseDirectory;
            // A null ignore list becomes empty, so IsIgnored needs no null check.
            _ignoreList = ignoreList ?? new string[0];
            _ownerProcess = ownerProcess;
            _processesToClose = processesToClose;
        }

        public long Progress { get; private set; }

        public long MaxProgress { get; private set; }

        public Exception InnerException { get; private set; }

        public void StartDeploy()
        {
            _cancelled = false;
            Thread thread = new Thread(ThreadProc);
            thread.Name = "PackDeployerProc";
            // A background thread does not keep the process alive when the application exits.
            thread.IsBackground = true;
            thread.Start();
        }

        public void Cancel()
        {
            _cancelled = true;
        }

        private void ThreadProc()
        {
            try
            {
                // The owner is closed along with the others. Empty names from an empty owner or a
                // stray ';' are dropped, and names differing only in case are closed once.
                // Example: "App.exe" + ";" + "app.exe;Svc;" gives App.exe and Svc.
                var processes = (_ownerProcess + ";" + _processesToClose)
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Distinct(StringComparer.OrdinalIgnoreCase);
                foreach (string processName in processes)
                {
                    Trace(string.Format("Fechando {0}...", processName));
                    ProcessUtil.CloseProcess(processName);
                }

                using (ZipFile zip = new ZipFile(_pack.FileName))
                {
                    // MaxProgress counts every entry, including directories and ignored files,
                    // because Progress is advanced for each of them.
                    MaxProgress = zip.Count;
                    Progress = 0;
                    foreach (ZipEntry entry in zip)
                    {
                        // Cancel is seen only between entries. Files already extracted stay, and
                        // neither DeployFinished nor ExceptionHappened is raised.
                        if (_cancelled)
                        {
                            Trace("Extração cancelada.");
                            return;
                        }
                        Progress++;

                        // Directory entries are skipped; their folders are created from the file
                        // paths instead.
                        if (!entry.IsFile || IsIgnored(entry.Name))
                            continue;

                        string target = Path.Combine(_baseDirectory, entry.Name);
                        Trace(entry.Name);
                        // Nested entries need their parent folders before the file can be opened.
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                        {
                            input.CopyTo(output);
                        }
                    }
                }

                if (DeployFinished != null)
                    DeployFinished(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Set before the event so handlers can read it.
                InnerException = ex;
                if (ExceptionHappened != null)
                    ExceptionHappened(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Names of the ignore list are relative to the base directory, with '\' or '/' and in
        /// any case.
        /// </summary>
        private bool IsIgnored(string entryName)
        {
            // Example: an ignore entry "Config\app.ini" matches the zip entry "config/App.ini".
            string name = entryName.Replace('\\', '/');
            return _ignoreList.Any(ignored => string.Equals(ignored.Replace('\\', '/'), name, StringComparison.OrdinalIgnoreCase));
        }

        private void Trace(string traceLine)
        {
            if (OnTrace != null)
                OnTrace(traceLine);
        }
    }
}
