/*
 * Declares the callback that receives a downloaded backup as a stream.
 */
using System.IO;
using Caldazo.FileServer.Client.Backup.Lib.Builder;

namespace Caldazo.FileServer.Client.Backup.Lib
{
    public interface IBackupEvents
    {
        void OnDownloadBackup(Stream stream);
    }
}
