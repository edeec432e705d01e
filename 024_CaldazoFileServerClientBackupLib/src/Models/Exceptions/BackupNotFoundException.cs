using System;

namespace Caldazo.FileServer.Client.Backup.Lib.Models.Exceptions
{
    /// <summary>
    /// The backup file has no entry on the server yet.
    /// </summary>
    public class BackupNotFoundException : Exception
    {
        public BackupNotFoundException(string message) : base(message)
        {
        }
    }
}
