/*
 * Root model that groups the configuration and recovery sub-models, both exposed read-only.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces
{
    public interface IBackupModel
    {
        IConfigModel ConfigModel { get; }
        IRecoverModel RecoverModel { get; }
    }
}
