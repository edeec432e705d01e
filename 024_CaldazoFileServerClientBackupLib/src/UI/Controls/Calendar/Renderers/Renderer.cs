/*
 * Defines the shape every calendar renderer follows: a model, a bounding rectangle the host sets
 * before drawing, a check for whether a repaint is wanted, and a Render method. HeaderRenderer
 * draws one weekday heading cell.
 */
using System;
using System.Drawing;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers
{
    internal abstract class Renderer<TModel>
    {
        public TModel Model { get; set; }

        public RectangleF BoundsF { get; set; }

        public abstract bool NeedsRender();

        public abstract void Render(Graphics g);
    }

    internal class HeaderRenderer : Renderer<DayOfWeek>
    {
        static readonly Color _BACKGROUND_COLOR = StyleConstants.COLOR_GRAY;
        static readonly Color _TEXT_COLOR = StyleConstants.COLOR_SILVER_1;
        static readonly Color _HEADER_LINE_COLOR = StyleConstants.COLOR_SILVER_2;

        static readonly Font _DEFAULT_FONT = StyleConstants.FONT_DEFAULT;

        /// <summary>
        /// Always false, since nothing in this renderer changes between paints.
        /// </summary>
        public override bool NeedsRender()
        {
            return false;
        }

        public override void Render(Graphics g)
        {
            RectangleF rectF = BoundsF;

            g.FillRectangle(new SolidBrush(_BACKGROUND_COLOR), BoundsF);

            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.None;
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // DayOfWeek values run from Sunday as 0 to Saturday as 6, matching the order of
            // WEEK_DAY_NAMES, so the cast picks the matching abbreviation.
            string msg = CalendarConstants.WEEK_DAY_NAMES[(int)Model];
            
            g.DrawString(msg, _DEFAULT_FONT, new SolidBrush(_TEXT_COLOR), rectF, sf);
            // A line along the top edge separates the heading from whatever is drawn above it.
            g.DrawLine(new Pen(_HEADER_LINE_COLOR), rectF.X, rectF.Y, rectF.Right, rectF.Y);
        }
    }
}
