/*
 * Polls for a newer application version as an idle task, downloads its package into a packs folder
 * under WorkDirectory, and installs it when allowed. DoProcess is gated by a 10-minute
 * TimeoutChecker. It is skipped when the registry switch is off or the database is embedded
 * Firebird. Once a package is present, desktop sessions get a new-version notification at most
 * every three hours. The update itself runs only inside an update window, with an application
 * server present and no intellibody process running. Terminate clears _isRunning, which ends a
 * download in progress.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using ControlsLib.Timers;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Update;
using Caldazo.Academy.Lib.UserNotification;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Updater;
using TalnoZa.Dispose;
using TalnoZa.Patterns;
using Microsoft.VisualBasic.FileIO;
using Touchless.Shared.Extensions;
using AppRegistrySingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;
using DevicesSingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.Util.Devices>;
using AllThingsManagerSingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.AllThingsManager>;
using IntelliDisposeSingleton = TalnoZa.Patterns.SingletonPattern<TalnoZa.Dispose.IntelliDispose>;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class UpdateClientIdleProcess : SingletonPattern<UpdateClientIdleProcess>, IIdleProcess, IntelliDisposable
    {
        private readonly UpdateManager _updateManager = new UpdateManager();
        private const int MaxRetries = 20;
        private const int ChunkSize = 1024;
        private const string SoftwarePackPage = "http://www.updates.example/webupdate/SoftwarePack.aspx";
        private TimeoutChecker _timeoutChecker;
        /// <summary>
        /// Cleared only by Terminate; the download loop checks it after each chunk and gives up.
        /// </summary>
        private bool _isRunning = true;
        /// <summary>
        /// MinValue makes the first three-hour check pass at once.
        /// </summary>
        private DateTime _lastUpdateWindowShow = DateTime.MinValue;

        protected override void OnCreate()
        {
            base.OnCreate();
            _timeoutChecker = new TimeoutChecker(TimeSpan.FromMinutes(10), true);
            IntelliDisposeSingleton.Instance.Register(this, int.MaxValue);
        }

        #region IIdleProcess Members

        public void DoProcess()
        {
            if (!_timeoutChecker.CheckAndReset())
            {
                return;
            }

            if (!AppRegistrySingleton.Instance.UpdateClientIdleProcessOn)
            {
                return;
            }

            if (AppRegistrySingleton.Instance.IsFirebirdEmbedded)
            {
                return;
            }

            Updater.Updater updater = null;
            // Returns before any Updater exists, so the finally below only ever sees an updater
            // made inside the try.
            if (!_updateManager.NeedUpdate("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey))
            {
                return;
            }
            try
            {
                updater = new Updater.Updater();
                string lastVersion = updater.GetLastVersion("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey);
                // The version is stored in the registry before downloading, so it is set even if
                // the download later fails.
                AppRegistrySingleton.Instance.ReadyVersionToUpdate = lastVersion;
                var path = AllThingsManagerSingleton.Instance.WorkDirectory + "packs";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // The package is named after the version: version 5.2 gives packs\5.2.zip.
                var fileName = string.Format("{0}\\{1}.zip", path, lastVersion);
                // Deletes every other file in packs, so only the current version's package is
                // kept. An existing package for this version survives, and the download is then
                // skipped.
                CleanDirectory(path, fileName);
                if (!System.IO.File.Exists(fileName))
                {
                    string localFile = DownloadLastVersionFile();
                    // An empty result means every attempt failed or Terminate cut the copy short;
                    // nothing is copied then.
                    if (localFile != string.Empty)
                    {
                        System.IO.File.Copy(localFile, fileName);
                    }
                }

                if (AllThingsManagerSingleton.Instance.ApplicationType == EnumsUtil.EnumApplicationType.Desktop &&  WaitThread.MainForm != null)
                {
                    // The timestamp is updated even when no device manager exists, so the
                    // three-hour wait restarts either way.
                    if ((DateTime.Now - _lastUpdateWindowShow).TotalHours > 3)
                    {
                        if (DevicesSingleton.Instance.Manager != null)
                        {
                            DevicesSingleton.Instance.Manager.AddNotification(new FrmNewVersionNotification());
                        }
                        _lastUpdateWindowShow = DateTime.Now;
                    }
                }
                if (AllThingsManagerSingleton.Instance.VerifyWindowForUpdates() && AllThingsManagerSingleton.Instance.HaveApplicationServer())
                {
                    // Names are compared lowercased, so a running intellibody process in any
                    // casing blocks the update.
                    if (!Process.GetProcesses().Any(process => process.ProcessName.ToLower().Equals("intellibody")))
                    {
                        var updateManager = new UpdateManager();
                        if (updateManager.HaveNewVersion("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey, true, true, true))
                        {
                            updateManager.DoUpdate(true, false);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Aborts and disposes the updater whether or not an exception was swallowed above.
                if (updater != null)
                {
                    updater.Abort();
                    updater.Dispose();
                }
            }
        }

        /// <summary>
        /// The comparison ignores case. An exception on one file stops the remaining deletions
        /// silently.
        /// </summary>
        private void CleanDirectory(string path, string fileName)
        {
            try
            {
                var files = Directory.GetFiles(path);
                files.Where(file => file.ToLower() != fileName.ToLower()).ForEach(File.Delete);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tries up to MaxRetries (20) times with no delay between attempts, stopping at the first
        /// complete download. Each attempt streams the response in ChunkSize (1024-byte) blocks
        /// into a new temp file. It returns that file's path, or string.Empty when all attempts
        /// fail or Terminate is called during the copy.
        /// </summary>
        private string DownloadLastVersionFile()
        {
            var fileResult = string.Empty;
            Updater.Updater updater = null;
            try
            {
                updater = new Updater.Updater();
                for (int i = 0; i < MaxRetries; i++)
                {
                    try
                    {
                        var request = (HttpWebRequest)WebRequest.Create(string.Format("{0}{1}", AppRegistrySingleton.Instance.UpdateServer + "SoftwarePack.aspx", "?namespace=caldazo.bodybuilder"));
                        HttpWebRequestConfigurator.ConfigureHttpWebRequest(request);
                        var httpResponse = (HttpWebResponse)request.GetResponse();
                        try
                        {
                            // GetTempFileName creates the empty file, which is why FileMode.Open
                            // succeeds below.
                            var localFile = FileSystem.GetTempFileName();
                            using (var input = httpResponse.GetResponseStream())
                            {
                                using (var output = new FileStream(localFile, FileMode.Open, FileAccess.Write, FileShare.None))
                                {
                                    var buffer = new byte[ChunkSize];
                                    int bytes;
                                    while (input != null && (bytes = input.Read(buffer, 0, ChunkSize)) > 0)
                                    {
                                        output.Write(buffer, 0, bytes);
                                        if (!_isRunning)
                                        {
                                            // Returning here still runs the inner finally, so the
                                            // response gets closed.
                                            return string.Empty;
                                        }
                                    }
                                }
                            }
                            fileResult = localFile;
                        }
                        finally
                        {
                            httpResponse.Close();
                        }
                        // Reached only after a completed copy; an exception skips it and moves on
                        // to the next attempt.
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (updater != null)
                {
                    updater.Abort();
                    updater.Dispose();
                }
            }
            return fileResult;
        }

        public void Terminate()
        {
            _isRunning = false;
        }

        #endregion

        /// <summary>
        /// Sets HTTP/1.0, no keep-alive and a timeout of 60000 * 60 ms (one hour) on each package
        /// request.
        /// </summary>
        public class HttpWebRequestConfigurator
        {
            private static readonly Version DefaultVersion = HttpVersion.Version10;

            public static void ConfigureHttpWebRequest(HttpWebRequest httpWebRequest)
            {
                httpWebRequest.ProtocolVersion = DefaultVersion;
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Timeout = 60000 * 60;
            }
        }
    }
}
