/*
 * Base for date styling: subclasses supply the background and text colors and share one static
 * 10-point font unless they override Font.
 */
using System.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.DateStyles
{
    public abstract class DateStyle
    {
        static readonly Font _DEFAULT_FONT = new Font("Franklin Gothic Medium", (10.0f), FontStyle.Regular, GraphicsUnit.Point);
        public abstract Color BackgroundColor { get; }
        public abstract Color TextColor { get; }
        public virtual Font Font
        {
            get
            {
                return _DEFAULT_FONT;
            }
        }
    }
}
