/*
 * Draws a page header made of a pale gradient background, an optional icon or animated GIF in a
 * 60-pixel strip on the left, and a large title with a wrapped description beside it. Setting
 * Image, Title or Description invalidates the control so that the next paint uses the new value.
 * The GIF is animated through ImageAnimator. The first paint starts the animation, each frame
 * change invalidates the control, and every paint advances the GIF to its current frame before
 * drawing it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections
{
    public class HeaderControl : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        protected string mstrTitle = string.Empty;
        protected string mstrDescription = string.Empty;
        private Image mobjImage;
        private Image mobjGifAnimated;
        private bool currentlyAnimating = false;
        /// <summary>
        /// Explicit GIF position, used only when both X and Y have values; otherwise the GIF is
        /// centered like Image.
        /// </summary>
        private int? _gifAnimatedX;
        private int? _gifAnimatedY;

        public Image Image
        {
            get
            {
                return mobjImage;
            }
            set
            {
                if (mobjImage != value)
                {
                    mobjImage = value;
                    Invalidate();
                }
            }
        }

        public int? GifAnimatedY
        {
            get
            {
                return _gifAnimatedY;
            }
            set
            {
                _gifAnimatedY = value;
            }
        }
        public int? GifAnimatedX
        {
            get
            {
                return _gifAnimatedX;
            }
            set
            {
                _gifAnimatedX = value;
            }
        }
        public Image GifAnimated
        {
            get
            {
                return mobjGifAnimated;
            }
            set
            {
                // Unlike Image, changing the GIF does not invalidate the control, so the new GIF
                // appears on the next repaint.
                if (mobjGifAnimated != value)
                {
                    mobjGifAnimated = value;
                }
            }
        }

        public string Title
        {
            get
            {
                return this.mstrTitle;
            }
            set
            {
                if (this.mstrTitle != value)
                {
                    this.mstrTitle = value;
                    this.Invalidate();
                }
            }
        }

        public string Description
        {
            get
            {
                return this.mstrDescription;
            }
            set
            {
                if (this.mstrDescription != value)
                {
                    this.mstrDescription = value;
                    this.Invalidate();
                }
            }
        }

        public HeaderControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.SuspendLayout();
            // 
            // HeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "HeaderControl";
            this.Size = new System.Drawing.Size(476, 82);
            this.ResumeLayout(false);
        }

        #endregion

        public void AnimateImage()
        {
            // The flag stops the frame handler from being registered again each time OnPaint calls
            // this method.
            if (!currentlyAnimating)
            {
                // Begin the animation only once.
                ImageAnimator.Animate(mobjGifAnimated, new EventHandler(this.OnFrameChanged));
                currentlyAnimating = true;
            }
        }
        /// <summary>
        /// ImageAnimator calls this when the GIF's next frame is due; invalidating the control
        /// makes OnPaint run and draw that frame.
        /// </summary>
        private void OnFrameChanged(object o, EventArgs e)
        {
            // Force a call to OnPaint.
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The gradient runs along the diagonal from (0,0) to (1768,1768), a fixed span that
            // does not depend on the control's size.
            Rectangle rect = new Rectangle(0, 0, 1768, 1768);
            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0),
                                                                new Point(rect.Size),
                                                                Color.AliceBlue, Color.DeepSkyBlue);
            ColorBlend cblend = new ColorBlend(4);

            cblend.Colors = new Color[] { Color.LightSteelBlue, Color.AliceBlue, Color.White, Color.White };
            // Positions are fractions of that diagonal. LightSteelBlue at the top-left corner
            // blends to AliceBlue by 2% (around the point (35,35)) and to White by 5% (around
            // (88,88)), and stays white to the end.
            cblend.Positions = new float[] { 0.00f, 0.02f, 0.05f, 1.00f };

            brush.InterpolationColors = cblend;
            // Only the client area is filled, so the header shows just the top-left part of the
            // gradient.
            e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
        }

        protected virtual void DrawTitle(Graphics g)
        {
            // The title starts at x=60, just right of the 60-pixel image strip.
            g.DrawString(mstrTitle,
                    new Font("Franklin Gothic Medium", 21, FontStyle.Regular, GraphicsUnit.Point),
                    new SolidBrush(Color.Black), 60.0f, 0.0f);
            // The description box is 80% of the control width (380.8 before conversion at the
            // default width of 476) and 40 pixels high; text wraps inside it and is cut off below
            // that height.
            int intWidth = DataConvert.ToInt32(this.Width * 0.8, 0);
            g.DrawString(mstrDescription,
                    new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point),
                    new SolidBrush(Color.Black), new RectangleF(64.0f, 36.0f, intWidth, 40.0f));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mobjImage != null)
            {
                Rectangle rect = new Rectangle(0, 0, 60, Height);
                // The image is centered in a strip 60 pixels wide and Height pixels high. For
                // example, a 32x32 image in the default 82-pixel-high control lands at (14, 25).
                // Larger images get negative offsets and spill past the strip.
                e.Graphics.DrawImage(mobjImage, (rect.Width - mobjImage.Width) / 2, (rect.Height - mobjImage.Height) / 2);
            }
            // In designer mode the GIF is skipped entirely, so no animation runs inside the form
            // designer.
            if (mobjGifAnimated != null && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                AnimateImage();
                // UpdateFrames moves the GIF to the frame that is due now, so the DrawImage call
                // below draws that frame.
                ImageAnimator.UpdateFrames(mobjGifAnimated);
                if (GifAnimatedX == null || GifAnimatedY == null)
                {
                    Rectangle rect = new Rectangle(0, 0, 60, Height);
                    // The GIF is drawn after Image, so it covers Image where the two overlap.
                    e.Graphics.DrawImage(mobjGifAnimated, (rect.Width - mobjGifAnimated.Width) / 2, (rect.Height - mobjGifAnimated.Height) / 2);
                }
                else
                {
                    e.Graphics.DrawImage(mobjGifAnimated, GifAnimatedX.Value, GifAnimatedY.Value);
                }
            }
            // Text is drawn last, on top of any image.
            DrawTitle(e.Graphics);
        }
    }
}
