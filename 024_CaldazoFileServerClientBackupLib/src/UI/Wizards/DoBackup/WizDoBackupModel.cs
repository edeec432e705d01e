namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup
{
    public class WizDoBackupModel
    {
        /// <summary>
        /// Set once the send ends; the conclusion page reports it.
        /// </summary>
        public bool IsBackupSent { get; set; }
    }
}
