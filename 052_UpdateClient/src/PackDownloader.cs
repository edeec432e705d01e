using System;
using System.IO;
using System.Net;
using System.Threading;
using UpdateClient.Caldazo.Update.WebUpdater;
using UpdateClient.Proxy;
using UpdateClient.RegistryData;

namespace UpdateClient
{
    /// <summary>
    /// Gets the last pack of an application on a worker thread: asks the update service for the
    /// last version and the ignore list, then uses &lt;localPacks&gt;&lt;version&gt;.zip when the
    /// program already downloaded it, or downloads it from SoftwarePack.aspx into that file.
    /// The events are raised on the worker thread.
    /// </summary>
    public class PackDownloader
    {
        /// <summary>
        /// Read buffer size, 8 KB.
        /// </summary>
        private const int ChunkSize = 8192;

        private readonly string _appNamespace;
        private readonly string _infoKey;
        private readonly string _localPacks;
        private volatile bool _cancelled;

        public event EventHandler DownloadStarted;
        public event EventHandler DownloadFinished;
        public event EventHandler DownloadCancelled;
        public event EventHandler ExceptionHappened;

        public PackDownloader(string appNamespace, string infoKey, string localPacks)
        {
            _appNamespace = appNamespace;
            _infoKey = infoKey;
            _localPacks = localPacks;
        }

        public string FileName { get; private set; }

        public string[] IgnoreList { get; private set; }

        public long Length { get; private set; }

        public long DownloadedLength { get; private set; }

        public Exception InnerException { get; private set; }

        public void Start()
        {
            _cancelled = false;
            Thread thread = new Thread(ThreadProc);
            thread.Name = "PackDownloaderProc";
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
                Raise(DownloadStarted);

                string lastVersion;
                using (Updater updater = new Updater())
                {
                    lastVersion = updater.GetLastVersion(_appNamespace, _infoKey);
                    // A null list from the service becomes empty.
                    IgnoreList = updater.GetIgnoreList(_appNamespace, _infoKey) ?? new string[0];
                }

                Directory.CreateDirectory(_localPacks);
                // Example: version "2.1.0" gives <localPacks>\2.1.0.zip.
                FileName = Path.Combine(_localPacks, lastVersion + ".zip");

                // An existing file is taken as complete, because Download moves it into place only
                // after a full copy. The lengths are set to the file size so progress shows full.
                if (File.Exists(FileName))
                {
                    Length = DownloadedLength = new FileInfo(FileName).Length;
                }
                else if (!Download(FileName))
                {
                    // Cancelled downloads raise DownloadCancelled instead of DownloadFinished.
                    Raise(DownloadCancelled);
                    return;
                }

                Raise(DownloadFinished);
            }
            catch (Exception ex)
            {
                InnerException = ex;
                Raise(ExceptionHappened);
            }
        }

        /// <summary>
        /// Writes the pack to a temporary file first, so that a cancelled or broken download never
        /// leaves a pack that looks complete. Returns false when cancelled.
        /// </summary>
        private bool Download(string fileName)
        {
            // A .part file left by an earlier failed run is overwritten by FileMode.Create.
            string partFile = fileName + ".part";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(
                AppRegistry.Instance.UpdateServer + "SoftwarePack.aspx?namespace=" + Uri.EscapeDataString(_appNamespace));
            HttpWebRequestConfigurator.ConfigureHttpWebRequest(request);

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream input = response.GetResponseStream())
            {
                // ContentLength is -1 when the server sends no length, so Length can be negative.
                Length = response.ContentLength;
                DownloadedLength = 0;
                using (FileStream output = new FileStream(partFile, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[ChunkSize];
                    int bytes;
                    while ((bytes = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Checked after each read; the chunk just read is not written when
                        // cancelled.
                        if (_cancelled)
                            break;
                        output.Write(buffer, 0, bytes);
                        DownloadedLength += bytes;
                    }
                }
            }

            if (_cancelled)
            {
                // The partial file is removed so the next run starts over.
                File.Delete(partFile);
                return false;
            }

            // File.Move throws if the target exists; ThreadProc calls Download only when it does
            // not.
            File.Move(partFile, fileName);
            return true;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
