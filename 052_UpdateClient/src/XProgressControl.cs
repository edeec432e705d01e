/*
 * Draws a progress bar whose length is Current divided by Maximum, using a vertical gradient over
 * a soft drop shadow. Setting either property invalidates the control. OnPaint then sizes the bar
 * from the shared _current and _maximum fields. It places the bar at the left edge of a centered
 * box that is 90% of the width and 50% of the height. It paints the shadow five pixels down and
 * right, then draws the bar over it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace UpdateClient
{
        public class XProgressControl : UserControl
        {
            private System.ComponentModel.IContainer components;
            long _maximum = 100;
            long _current = 0;
    
            [Browsable(true)]
            public long Maximum
            {
                get
                {
                    return _maximum;
                }

                set
                {
                    if (_maximum != value)
                    {
                        _maximum = value;
                        Invalidate();
                    }
                }
            }

            [Browsable(true)]
            public long Current
            {
                get
                {
                    return _current;
                }

                set
                {
                    if (_current != value)
                    {
                        // Values above Maximum are clamped, so with Maximum 100, setting 150
                        // stores 100. Values below zero are stored as given and then draw nothing.
                        if (value > _maximum)
                        {
                            _current = _maximum;
                        }
                        else
                        {
                            _current = value;
                        }
                        Invalidate();
                    }
                }
            }

            public XProgressControl()
            {
                InitializeComponent();
                // Double buffering and painting only in WM_PAINT stop flicker on each Invalidate.
                // ResizeRedraw is needed because the bar geometry depends on Width and Height.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
            }

            public void DrawBar(Graphics g, Rectangle rect)
            {
                // LinearGradientBrush throws on a rectangle with zero width or height. An empty
                // progress rect must therefore be skipped here.
                if (rect.Height == 0)
                {
                    return;
                }

                if (rect.Width == 0)
                {
                    return;
                }

                // The White and Yellow end colors are replaced by InterpolationColors below.
                System.Drawing.Drawing2D.LinearGradientBrush linearBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
                        Color.White, Color.Yellow, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend(5);


                blend.Colors = new Color[5] {Color.FromArgb(0, 99, 233), 
                                            Color.FromArgb(0, 99, 233),
                                            Color.FromArgb(146, 225, 254),
                                            Color.White,
                                            Color.SteelBlue};
                // Positions run from top to bottom. Dark blue fills the top tenth, then fades to
                // light blue at 40%, white at 70% and steel blue at the bottom edge.
                blend.Positions = new float[] { 0.0f, 0.1f, 0.4f, 0.7f, 1.0f };
                linearBrush.InterpolationColors = blend;
                g.FillRectangle(linearBrush, rect);
                g.DrawRectangle(
                    new Pen(Color.SteelBlue), rect);
            }

            public void DrawShadow(Graphics g, Rectangle rect, Color color)
            {
                if (rect.Height == 0)
                {
                    return;
                }

                if (rect.Width == 0)
                {
                    return;
                }

                Rectangle shadowrect = rect;

                int iShadow = 20;
                // Each pass fills a rectangle one pixel smaller on every side, with alpha rising
                // from 20 to 80. The overlapping fills make the shadow darker toward its middle
                // and faint at the border.
                for (int i = 0; i < 7; i++)
                {
                    Color newColor = Color.FromArgb(iShadow, color);
                    g.FillRectangle(new SolidBrush(newColor), shadowrect);
                    iShadow += 10;
                    if (iShadow > 255)
                    {
                        iShadow = 255;
                    }
                    shadowrect.Inflate(-1, -1);
                }
            }



            /// <summary>
            /// The width is the filled fraction of the control width, scaled by 0.9 to fit the
            /// margin box. For example, Current 50, Maximum 200 and Width 400 give iWidth 100, so
            /// the rect is 90 wide. If either value is zero or less, the width is 0 and both draw
            /// methods skip.
            /// </summary>
            private Rectangle GetProgressRect()
            {
                int iWidth = 0;

                if (_current > 0 && _maximum > 0)
                {
                    double dCurrent = _current;
                    double dMaximum = _maximum;
                    iWidth = (int)((dCurrent / dMaximum) * this.Width);
                }

                return new Rectangle(0, 0, (int)(iWidth * 0.9), (int)(this.Height * 0.5));
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                if (_current > 0)
                {
                    Rectangle marginRect = new Rectangle(0, 0, (int)(this.Width * 0.9), (int)(this.Height * 0.5));

                    Rectangle rect = GetProgressRect();
                    // Both rectangles share the progress size. rect is moved five pixels down and
                    // right and gets the shadow. rectShadow is drawn afterwards as the bar, so the
                    // bar sits on top of the shadow.
                    Rectangle rectShadow = rect;
                    rect.X = (this.Width - marginRect.Width) / 2;
                    rect.Y = (this.Height - marginRect.Height) / 2;

                    rectShadow.X = (this.Width - marginRect.Width) / 2;
                    rectShadow.Y = (this.Height - marginRect.Height) / 2;


                    rect.Offset(5, 5);
                    DrawShadow(e.Graphics, rect, Color.Black);
                    DrawBar(e.Graphics, rectShadow);
                }
            }

            /// <summary>
            /// The designer container created in InitializeComponent is disposed only on an
            /// explicit Dispose, not from a finalizer.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Component Designer generated code

            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            }
            #endregion
        }

}
