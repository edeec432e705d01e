using Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.Registry;

namespace Caldazo.FileServer.Client.Backup.Lib.Models
{
    /// <summary>
    /// Login and auto-free settings come from the registry parameters; the sizes are filled in by
    /// the presenter from the server.
    /// </summary>
    internal class ConfigModel : IConfigModel
    {
        private readonly GlobalParameters _globalParameters;
        private readonly CaldazoBackupInterface _backupInterface;

        public ConfigModel(GlobalParameters globalParameters, CaldazoBackupInterface backupInterface)
        {
            _globalParameters = globalParameters;
            _backupInterface = backupInterface;
        }

        public bool IsLoggedIn
        {
            get { return _backupInterface.IsLoggedIn; }
        }

        public string LoginPassword
        {
            get { return _globalParameters.Password; }
        }

        public string LoginEmail
        {
            get { return _globalParameters.Email; }
        }

        public long TotalSize { get; set; }
        public long UsedSize { get; set; }

        public bool IsAutoFreeSpaceOn
        {
            get { return _globalParameters.IsAutoFreeSpaceOn; }
            set
            {
                _globalParameters.IsAutoFreeSpaceOn = value;
                _globalParameters.SaveToRegistry(g => g.IsAutoFreeSpaceOn);
            }
        }
    }
}
