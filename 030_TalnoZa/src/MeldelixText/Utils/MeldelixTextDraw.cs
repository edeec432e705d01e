/*
 * Outlines a rectangle with a thin pen in the system ControlLight color on the supplied Graphics.
 */
#region

using System.Drawing;

#endregion

namespace TalnoZa.MeldelixText.Utils
{
    /// <summary>
    /// Response helper for Drawing.
    /// </summary>
    public class MeldelixTextDraw
    {
        /// <summary>
        /// Resolved once when the class loads, so every border shares this color.
        /// </summary>
        private static readonly Color _BORDER_COLOR = Color.FromKnownColor(KnownColor.ControlLight);
        public static void DrawBorder(Graphics g, Rectangle rectangle)
        {
            g.DrawRectangle(new Pen(_BORDER_COLOR), rectangle);
        }

    }
}
