/*
 * Calendar view contract that refreshes itself from an ICalendarModel.
 */
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Views
{
    public interface ICalendarView
    {
        void Refresh(ICalendarModel model);
    }
}
