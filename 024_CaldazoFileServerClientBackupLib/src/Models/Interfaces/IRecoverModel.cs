namespace Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces
{
    /// <summary>
    /// Model of the recover screen; the calendar model is handed to it separately.
    /// </summary>
    public interface IRecoverModel
    {
    }
}
