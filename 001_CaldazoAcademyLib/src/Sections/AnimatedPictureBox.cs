/*
 * A WinForms user control that plays an animated image over a transparent background, using
 * ImageAnimator to advance frames. The first runtime paint with an image set starts the animation.
 * After that, each frame change invalidates the control, and the resulting paint advances the
 * frame and draws it. The image is drawn at explicit coordinates, or centered in a strip 60 pixels
 * wide when a coordinate is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.Sections
{
    public class AnimatedPictureBox : UserControl
    {
        Image mobjImage;
        Image mobjGifAnimated;
        
        /// <summary>
        /// Set after the first Animate call so later paints don't register OnFrameChanged again.
        /// </summary>
        bool currentlyAnimating = false;

        public int? GifAnimatedY { get; set; }
        public int? GifAnimatedX { get; set; }
        public Image GifAnimated
        {
            get { return mobjGifAnimated; }
            set
            {
                if (mobjGifAnimated != value)
                {
                    mobjGifAnimated = value;
                }
            }
        }

        public void AnimateImage()
        {
            if (!currentlyAnimating)
            {
                //Begin the animation.
                ImageAnimator.Animate(mobjGifAnimated, OnFrameChanged);
                currentlyAnimating = true;
            }
        }

        private void OnFrameChanged(object o, EventArgs e)
        {
            //Force a call to the Paint event handler.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Skipping the designer keeps animation from starting while the control is edited in
            // Visual Studio.
            if (mobjGifAnimated != null && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                //Begin the animation only once.
                AnimateImage();

                //Get the next frame ready for rendering.
                ImageAnimator.UpdateFrames(mobjGifAnimated);

                // Both coordinates are needed for explicit placement. Otherwise, with Height 82
                // and a 32x32 image, integer division gives x = (60-32)/2 = 14 and y = (82-32)/2 =
                // 25.
                if (GifAnimatedX == null || GifAnimatedY == null)
                {
                    var rect = new Rectangle(0, 0, 60, Height);
                    e.Graphics.DrawImage(
                        mobjGifAnimated,
                        ((rect.Width - mobjGifAnimated.Width) / 2),
                        ((rect.Height - mobjGifAnimated.Height) / 2));
                }
                else
                {
                    e.Graphics.DrawImage(
                        mobjGifAnimated,
                        GifAnimatedX.Value,
                        GifAnimatedY.Value);
                }
            }
        }

        protected string mstrTitle = string.Empty;
        protected string mstrDescription = string.Empty;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public AnimatedPictureBox()
        {
            InitializeComponent();
            // Double buffering avoids flicker on each frame, and ResizeRedraw repaints on resize
            // so the vertical centering follows Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HeaderControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            
            this.Name = "HeaderControl";
            this.Size = new System.Drawing.Size(476, 82);

            this.ResumeLayout(false);

        }
    }
}
