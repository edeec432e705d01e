/*
 * A horizontal progress bar control: the whole client area is cleared to the background color,
 * then a bar in the foreground color is drawn from the left edge with a width proportional to
 * Progress.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;
using Caldazo.FileServer.Client.Backup.Lib.Utils;
using System.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Gauge
{
    public class ProgressGauge : Control
    {
        public ProgressGauge()
            : base()
        {
            // Double buffering with ResizeRedraw repaints the control in full on every resize
            // without flicker, so the bar width keeps tracking the current control width.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "value+100", Justification="Its not overflow problem.")]
        public int Progress
        {
            set 
            {
                // Only a changed value triggers Invalidate, so assigning the same value again
                // causes no repaint.
                if (_progress != value)
                {
                    if (value < 0 && value > 100)
                    {
                        Debug.Fail("value < 0 && value > 100");
                        throw new InvalidOperationException("Os valores válidos para Progress é entre 0 e 100 inclusive.");
                    }

                    _progress = value;
                    Invalidate();
                }
            }
            get
            {
                return _progress;
            }
        }

        private int _progress;
        static readonly Color _BACKGROUND_COLOR = Color.Black;
        static readonly Color _FOREGROUND_COLOR = StyleConstants.COLOR_BLUE_1;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.PrepareGraphics();
            g.Clear(_BACKGROUND_COLOR);
            Rectangle rect = this.ClientRectangle;
            // Progress is treated as a percentage of the client width: Progress 40 on a 200-pixel
            // control gives 0.4 × 200 = 80 pixels, truncated by the int cast.
            rect.Width = (int)((((float)_progress) / 100) * rect.Width);
            g.FillRectangle(new SolidBrush(_FOREGROUND_COLOR), rect);
        }

    }
}
