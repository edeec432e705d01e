using Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces;

namespace Caldazo.FileServer.Client.Backup.Lib.Models
{
    internal class BackupModel : IBackupModel
    {
        public BackupModel(IConfigModel configModel)
        {
            ConfigModel = configModel;
        }

        public IConfigModel ConfigModel { get; private set; }
        public IRecoverModel RecoverModel { get; private set; }
    }
}
