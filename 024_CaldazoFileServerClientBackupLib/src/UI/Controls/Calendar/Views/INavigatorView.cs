/*
 * Navigator view that refreshes from the same ICalendarModel type the calendar view uses.
 */
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Views
{
    public interface INavigatorView
    {
        void Refresh(ICalendarModel model);
    }
}
