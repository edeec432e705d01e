/*
 * Internal mouse input contract: every handler except MouseLeave receives a System.Drawing point.
 */
using System.Drawing;
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.Interfaces
{
    interface IMouseEvents
    {
        void MouseDown(Point location);
        void MouseUp(Point location);
        void MouseClick(Point location);
        void MouseMove(Point location);
        void MouseLeave();
    }
}
