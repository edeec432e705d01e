/*
 * Creates a one-off backup archive in a temporary directory and uploads it over HTTP to a fixed
 * endpoint. The query string carries the registered validator email and the numeric validation
 * status. The temporary directory is disposed when the using block ends, after the upload. Any
 * failure, including every upload attempt failing, is reported only as a false return.
 */
using System;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Registro.Especializacao;
using Caldazo.FileServer.Client.Backup.Lib.Builder;

namespace Caldazo.Academy.Lib.Backup
{
    using System.Text;
    using ControlsLib.WebControls;
    using TalnoZa.Patterns;
    using RegistryData;

    public class NetBackupProvider
    {
        private const String RequiredNetBackupUrl = "http://updates.example/webupdate/netbackup.aspx";
        private String GenerateBackupTempFile(String tempDir)
        {
            // The tick count makes a name like ...\638...ibk. tempDir is concatenated directly, so
            // it must end with a separator.
            var fileName = tempDir + DateTime.Now.Ticks.ToString() + ".ibk";

            if (System.IO.File.Exists(fileName))
                System.IO.File.Delete(fileName);

            // Returns null when the backup process reports failure.
            if (SingletonPattern<BackupIdleProcess>.Instance.DoBackupNow(SimpleBackupCopyProvider.PROVIDER_NAME, String.Format("filename='{0}'", fileName), null))
                return fileName;
            return null;
        }

        public bool SendRequiredNetBackup()
        {
            try
            {
                using (var tempdir = new BackupIdleProcess.BackupTemporaryDir(SingletonPattern<AllThingsManager>.Instance.WorkDirectory))
                {
                    var fileName = GenerateBackupTempFile(tempdir.TempDir);
                    var url = new StringBuilder();
                    url.Append(RequiredNetBackupUrl);
                    url.Append("?email=").Append(System.Web.HttpUtility.UrlEncode(SingletonPattern<AppRegistry>.Instance.ValidatorEmail));
                    // The status is sent as its underlying integer; for example, a status whose
                    // value is 2 produces b=2.
                    url.Append("&b=").Append(System.Web.HttpUtility.UrlEncode(((int)ValidacaoDigita.Instance.Situacao).ToString()));

            
                    var httpMethods =  new HttpMethods();

                    System.Exception connEx = null;

                    // Makes up to ten attempts with no delay between them. A success clears the
                    // last error and leaves the loop, so the last exception is rethrown only after
                    // ten failures in a row.
                    for (int i = 0; i < 10; i++)
                    {
                        try
                        {
                            httpMethods.UploadFile(fileName, url.ToString(), null);
                            connEx = null;
                            break;
                        }
                        catch (Exception ex)
                        {
                            connEx = ex;
                        }
                    }

                    if (connEx != null)
                        throw connEx;
                }

                return true;
            }
            catch (Exception)
            {
                // Every exception is turned into false, including the rethrown upload error and
                // any error from building the archive.
                return false;
            }
        }
    }
}
