/*
 * Callbacks from the calendar renderer to its host when a date is activated or the cursor should
 * change.
 */
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.Interfaces
{
    public interface ICalendarEvents
    {
        void DateActivated(IDateModel model);

        void ShowDefaultCursor();

        void ShowHandCursor();
    }
}
