/*
 * A fixed date style that takes both colors from StyleConstants and keeps the base font; each
 * instance holds copies of the same two shared color values.
 */
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;
using System.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.DateStyles
{
    internal class DefaultDateStyle : DateStyle
    {
        public override Color BackgroundColor
        {
            get { return _backgroundColor; }
        }

        public override Color TextColor
        {
            get { return _textColor; }
        }

        readonly Color _backgroundColor = StyleConstants.COLOR_SILVER_2;
        readonly Color _textColor = StyleConstants.COLOR_SILVER_TEXT;
    }
}
