/*
 * Single-method contract through which an integer progress value is pushed to a view.
 */
namespace Caldazo.FileServer.Client.Backup.Lib
{
    public interface IProgressView
    {
        void SetProgress(int progress);
    }
}
