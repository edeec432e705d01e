/*
 * View contract that receives the date model to activate.
 */
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Views
{
    public interface IActivationView
    {
        void ActivateDate(IDateModel dateModel);
    }
}
