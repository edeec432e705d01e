/*
 * Callbacks from the calendar navigator for cursor changes and for moving left or right.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.Interfaces
{
    public interface ICalendarNavigatorEvents
    {
        void ShowDefaultCursor();

        void ShowHandCursor();

        void NavigateToLeft();

        void NavigateToRight();
    }
}
