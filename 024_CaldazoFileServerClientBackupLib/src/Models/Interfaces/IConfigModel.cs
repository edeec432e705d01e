/*
 * Read-only login state and credentials, alongside settable storage sizes and an auto free-space
 * switch.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces
{
    public interface IConfigModel
    {
        bool IsLoggedIn { get; }
        string LoginPassword { get; }
        string LoginEmail { get; }
        long TotalSize { get; set; }
        long UsedSize { get; set; }
        bool IsAutoFreeSpaceOn { get; set; }
    }
}
