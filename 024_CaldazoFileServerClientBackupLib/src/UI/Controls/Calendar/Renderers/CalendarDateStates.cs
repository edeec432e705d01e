/*
 * Interaction states of a rendered calendar date: normal, mouse over, or clicked.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers
{
    enum CalendarDateStates
    {
        Normal = 0 , 
        MouseOver = 1 , 
        MouseClicked = 2 , 
    }
}
