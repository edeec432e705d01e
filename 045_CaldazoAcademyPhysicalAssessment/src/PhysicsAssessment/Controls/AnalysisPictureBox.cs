/*
 * Extends a picture box with two overlays drawn on top of the image: an optional black grid and a
 * dark red crosshair that follows the mouse. A click toggles tracking. While tracking is on, each
 * mouse move stores the pointer position and invalidates the control, and OnPaint draws both
 * overlays after the base image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Controls
{
    public class AnalysisPictureBox : PictureBox
    {        
        private bool _grid;
        private bool _redLineOn;
        /// <summary>
        /// Keeps the last tracked point after tracking is switched off, so the crosshair stays
        /// frozen there.
        /// </summary>
        private Point _location;

        public bool Grid
        {
            get { return _grid; }
            // Invalidating here makes the grid appear or disappear on the next paint, without
            // waiting for a mouse move.
            set
            {
                _grid = value;
                Invalidate();
            }
        }        

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Each click flips tracking; the cross cursor shows that mouse moves are being
            // followed.
            _redLineOn = !_redLineOn;

            if (_redLineOn)
            {
                Cursor = Cursors.Cross;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_redLineOn)
            {
                _location = e.Location;
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (Grid)
            {
                int widthDivider = 20;
                // Horizontal lines sit at Height/20*i using integer division. A height of 410
                // gives a step of 20 and lines at 20 through 400, while a height under 20 puts all
                // twenty lines at y=0.
                for (int i = 1; i <= 20; i++)
                {
                    Point p1 = new Point(0, (this.Height / widthDivider * i));
                    Point p2 = new Point(this.Width, (this.Height / widthDivider * i));
                    pe.Graphics.DrawLine(Pens.Black, p1, p2);
                }

                int heightDivider = 5;
                // Vertical lines follow the same rule: a width of 503 gives a step of 100 and
                // lines at x=100 through 500.
                for (int i = 1; i <= heightDivider; i++)
                {
                    Point p1 = new Point(this.Width / heightDivider * i, 0);
                    Point p2 = new Point(this.Width / heightDivider * i, this.Height);
                    pe.Graphics.DrawLine(Pens.Black, p1, p2);
                }
            }
            // (0,0) doubles as the empty value, so no crosshair is drawn before the first tracked
            // move, or when the pointer is tracked at exactly the top-left corner.
            if (_location != new Point(0, 0))
            {
                pe.Graphics.DrawLine(Pens.DarkRed, new Point(_location.X, 0), new Point(_location.X, this.Height));
                pe.Graphics.DrawLine(Pens.DarkRed, new Point(0, _location.Y),new Point( this.Width, _location.Y));
            }
        }



    }
}
