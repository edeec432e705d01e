/*
 * Scheduled task that runs only on the machine acting as database server. There it writes a
 * database backup into a temporary directory, uploads it over HTTP, and records the resulting
 * download link and app version on a customer call through a SOAP service. Content packs CallId
 * and AppVersion into one string so the task can be stored and restored. Execute returns false
 * without doing anything on other machines, and throws when the backup or every upload attempt
 * fails.
 */
using System;
using System.Globalization;
using System.IO;
using ControlsLib.WebControls;
using Caldazo.Academy.Lib.CallService;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Backup;
using TalnoZa.Patterns;
using CallServiceSoapClient = Caldazo.Academy.Lib.CallService.CallServiceSoapClient;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    public class SendDatabase : ScheduleActionTask
    {
        public long CallId { get; set; }
        public string AppVersion { get; set; }
        /// <summary>
        /// Read from the user registry key on every access, with a built-in default; the page name
        /// and "databases/" are appended directly, so the value needs a trailing slash.
        /// </summary>
        private static string PAGE_HOST { get { return Convert.ToString(RegistryData.AppRegistry.Instance.UserKey.GetValue("SendDatabaseUrl", "https://www.vendor.example/webupdate/")); } }
        private const string PAGE_ADDRESS = "DatabaseCatcherIbk.aspx";

        public override DateTime ExecuteDate { get; set; }

        public override string Content
        {
            // Gives e.g. "42;  1.2.3"; the setter splits on ';', so parts[0] is "42" and parts[1]
            // is "  1.2.3" with its leading spaces.
            get { return CallId.ToString(CultureInfo.InvariantCulture) + ";  " + AppVersion; }
            set
            {
                var parts = value.Split(';');
                CallId = Convert.ToInt64(parts[0]);
                AppVersion = parts[1];
            }
        }

        public override bool Execute()
        {
            var linkDownload = "";
            if (SingletonPattern<AllThingsManager>.Instance.IsDatabaseServer(false))
            {
                // The temporary directory is disposed at the end of this block, after the upload
                // and before the web service is called.
                using (var dir = new BackupIdleProcess.BackupTemporaryDir(SingletonPattern<AllThingsManager>.Instance.WorkDirectory)) {
                    string filePath = GenerateTempFile(dir.TempDir);
                    if (filePath != null)
                    {
                        //Faz o upload da database para a web
                        var web = new HttpMethods();
                        // Progress reports from the upload are ignored.
                        HttpMethods.UpdateProgressHandler handlerUploadCallback = (currentBytes, maximumBytes) =>
                        {
                        };

                        Exception exUpload = null;
                        // Up to three attempts: a success clears the last error and leaves the
                        // loop, otherwise the exception from the third attempt is rethrown after
                        // it.
                        for (var i = 0; i < 3; i++)
                        {
                            try
                            {

                                linkDownload = web.UploadFile(filePath, PAGE_HOST + PAGE_ADDRESS, handlerUploadCallback);
                                // The page answers with a file name, turned into a full link under
                                // the databases folder of the same host.
                                linkDownload = "  " + PAGE_HOST + "databases/" + linkDownload;
                                exUpload = null;
                                break;
                            }
                            catch (Exception ex)
                            {
                                exUpload = ex;
                            }
                        }
                        if (exUpload != null)
                            throw exUpload;
                    }
                    else
                    {
                        throw new InvalidOperationException("Não foi possível gerar arquivo de dados. Entre em contato com o suporte.");
                    }

                }
                CallServiceSoapClient webService = new CallServiceSoapClient();

                // Reached only after a successful upload, so the call text is "Ver: " followed by
                // the version and the link.
                webService.UpdateCustomerCall(CallId, "Ver: " + this.AppVersion + "  " + linkDownload);
                return true;
            }
            return false;
        }

        private string GenerateTempFile(string tempDir)
        {
            // The name is the current tick count plus ".ibk", appended directly to tempDir; any
            // existing file with that name is deleted first.
            string fileName = tempDir + DateTime.Now.Ticks.ToString() + ".ibk";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            // The backup uses the simple-copy provider, with the target path passed in its option
            // string; null is returned unless it reports true.
            if(SingletonPattern<BackupIdleProcess>.Instance.DoBackupNow(SimpleBackupCopyProvider.PROVIDER_NAME, String.Format("filename='{0}'", fileName), null) == true)
            {
                return fileName;
            }
            return null;
        }
    }
}
