using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ControlsLib.Panel
{
    /// <summary>
    /// A panel whose background runs from PageStartColor at the top to PageEndColor at the bottom.
    /// StartGradPosition and EndGradPosition are percentages of the height: above the start the
    /// start colour is solid, below the end the end colour is. An empty colour stands for BackColor;
    /// with both colours empty the panel paints like a plain Panel.
    /// </summary>
    public class GradientPanel : System.Windows.Forms.Panel
    {
        private Color _pageStartColor = Color.Empty;
        private Color _pageEndColor = Color.Empty;
        private double _startGradPosition;
        private double _endGradPosition = 100D;

        public GradientPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Color PageStartColor
        {
            get { return _pageStartColor; }
            set { _pageStartColor = value; Invalidate(); }
        }

        public Color PageEndColor
        {
            get { return _pageEndColor; }
            set { _pageEndColor = value; Invalidate(); }
        }

        [DefaultValue(0D)]
        public double StartGradPosition
        {
            get { return _startGradPosition; }
            set { _startGradPosition = value; Invalidate(); }
        }

        [DefaultValue(100D)]
        public double EndGradPosition
        {
            get { return _endGradPosition; }
            set { _endGradPosition = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if ((_pageStartColor.IsEmpty && _pageEndColor.IsEmpty) || Width <= 0 || Height <= 0)
            {
                return;
            }

            Color start = _pageStartColor.IsEmpty ? BackColor : _pageStartColor;
            Color end = _pageEndColor.IsEmpty ? BackColor : _pageEndColor;

            double first = Math.Max(0D, Math.Min(100D, Math.Min(_startGradPosition, _endGradPosition)));
            double last = Math.Max(0D, Math.Min(100D, Math.Max(_startGradPosition, _endGradPosition)));
            int top = (int)(Height * first / 100D);
            int bottom = (int)(Height * last / 100D);

            if (top > 0)
            {
                using (Brush brush = new SolidBrush(start))
                    e.Graphics.FillRectangle(brush, 0, 0, Width, top);
            }
            if (bottom > top)
            {
                var area = new Rectangle(0, top, Width, bottom - top);
                using (Brush brush = new LinearGradientBrush(new Rectangle(0, top - 1, Width, bottom - top + 2), start, end, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, area);
            }
            if (bottom < Height)
            {
                using (Brush brush = new SolidBrush(end))
                    e.Graphics.FillRectangle(brush, 0, bottom, Width, Height - bottom);
            }
        }
    }
}
