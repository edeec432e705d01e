using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoZa.Buttons
{
    public partial class LengthenButtonBar : UserControl
    {
        private const int BUTTON_SPACE = 20;
        private const int NONE = -1;
        private Collection<LengthenButton> mobjButtons = new Collection<LengthenButton>();
        private List<GrowAnimateHelper> mobjAnimationHelperList = new List<GrowAnimateHelper>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer tmrAnimation;

        public event LengthenButtonEventHandler ButtonClick;

        public LengthenButtonBar()
        {
            this.InitializeComponent();
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            this.mobjButtons.OnClearCompleteEvent += new Collection<LengthenButton>.ClearHandler(this.mobjButtons_OnClearCompleteEvent);
            this.mobjButtons.OnCollectionChanged += new Collection<LengthenButton>.ColectionChangedHandler(this.mobjButtons_OnCollectionChanged);
            this.mobjButtons.OnInsertCompleteEvent += new Collection<LengthenButton>.InsertHandler(this.mobjButtons_OnInsertCompleteEvent);
            this.mobjButtons.OnRemoveCompleteEvent += new Collection<LengthenButton>.RemoveHandler(this.mobjButtons_OnRemoveCompleteEvent);
            this.mobjButtons.OnSetCompleteEvent += new Collection<LengthenButton>.SetHandler(this.mobjButtons_OnSetCompleteEvent);
        }

        #region mobjButtons changed handle
        private void mobjButtons_OnSetCompleteEvent(int index, object oldValue, object newValue)
        {
            this.UpdateAnimationHelperList();
        }

        private void mobjButtons_OnRemoveCompleteEvent(int index, object value)
        {
            this.UpdateAnimationHelperList();
        }

        private void mobjButtons_OnInsertCompleteEvent(int index, object value)
        {
            this.UpdateAnimationHelperList();
        }

        private void mobjButtons_OnCollectionChanged(Collection<LengthenButton>.CollectionEvents colEv, int index, object oldValue, object newValue)
        {
            this.UpdateAnimationHelperList();
        }

        private void mobjButtons_OnClearCompleteEvent()
        {
            this.UpdateAnimationHelperList();
        }
        #endregion

        #region Properties
        public Collection<LengthenButton> Buttons
        {
            get { return this.mobjButtons; }
        }		
		#endregion

        #region Service Methods
        private void UpdateAnimationHelperList()
        {
            while (this.mobjAnimationHelperList.Count != this.mobjButtons.Count)
            {
                if (this.mobjAnimationHelperList.Count > this.mobjButtons.Count)
                {
                    this.mobjAnimationHelperList.RemoveAt(this.mobjAnimationHelperList.Count - 1);
                }
                else if (this.mobjAnimationHelperList.Count < this.mobjButtons.Count)
                {
                    this.mobjAnimationHelperList.Add(new GrowAnimateHelper());
                }
            }

            this.Invalidate();
        }

        private Rectangle[] GetRectangles()
        {
            List<Rectangle> list = new List<Rectangle>();

            int rectWidth = 0;
            foreach (GrowAnimateHelper o in this.mobjAnimationHelperList)
            {
                list.Add(o.ClientRectangle);
                rectWidth += o.ClientRectangle.Width + BUTTON_SPACE;
            }

            rectWidth -= BUTTON_SPACE;
            int x = (this.Width - rectWidth) / 2;

            for (int i = 0; i < list.Count; ++i)
            {
                Rectangle rect = list[i];
                rect.X = x;
                list[i] = rect;
                x += rect.Width + BUTTON_SPACE;
            }

            return list.ToArray();
        }

        private void DrawButtonText(GrowAnimateHelper animateHelper, LengthenButton lengthenButton, Graphics g, Rectangle rect)
        {
            Rectangle textRect = rect;
            textRect.Y = rect.Bottom;
            textRect.Inflate(10, 0);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;
            sf.Trimming = StringTrimming.None;
            sf.FormatFlags = StringFormatFlags.NoClip;
            Font font = null;
            if (animateHelper.IsGrowed)
            {
                font = new Font(this.Font, FontStyle.Bold);
            }
            else
            {
                font = this.Font;
            }

            g.DrawString(lengthenButton.Text, font, new SolidBrush(Color.Black), CaldazoUtils.Rectangle2RectangleF(textRect), sf);
        }

        private void DrawButtonImage(LengthenButton lengthenButton, Graphics g, Rectangle rect)
        {
            if (lengthenButton.Picture == null)
            {
                return;
            }

            float  buttonWidth  = ( float ) lengthenButton.Picture.Width;
            float  buttonHeight = ( float ) lengthenButton.Picture.Height ;
            float  WidthToHeightRatio = buttonWidth / buttonHeight;
            float  HeightToWidthRatio = buttonHeight / buttonWidth ;

			// Resize the Image while maintaining aspect ratio.
			Rectangle DisplayRectangle = rect;
			if( WidthToHeightRatio <= 1 )
			{
				DisplayRectangle.Width =  ( int ) (( float )( rect.Height ) * WidthToHeightRatio);
			}
			else if( HeightToWidthRatio <= 1 )
			{
				DisplayRectangle.Height = ( int ) (( float )( rect.Width  ) * HeightToWidthRatio);
			}
			// Center the resized image within the button rectangle.
			DisplayRectangle.X = rect.X + ( ( rect.Width - DisplayRectangle.Width ) / 2 );
			DisplayRectangle.Y = rect.Y + ( ( rect.Height - DisplayRectangle.Height ) / 2 );

            g.DrawImage
            (
                lengthenButton.Picture,
                DisplayRectangle,
                0,
                0,
                lengthenButton.Picture.Width,
                lengthenButton.Picture.Height,
                GraphicsUnit.Pixel
            );
        }

        private int GetLengthenButtonOverLocation(Point location)
        {
            Rectangle[] rectangles = this.GetRectangles();
            for (int i = 0; i < this.mobjButtons.Count; i++)
            {
                if (CaldazoUtils.HitTest(location, rectangles[i]))
                {
                    return i;
                }
            }

            return NONE;
        }
        #endregion

        #region Override Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);

            Rectangle[] rectangles = GetRectangles();
            
            // High quality interpolation for the scaled button images.
            // Note: It is applicable only to Graphics.DrawImage.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic ;
            
            for (int i = 0; i < this.mobjButtons.Count; i++)
            {
                Rectangle rect = rectangles[i];
                DrawButtonImage(this.mobjButtons[i], e.Graphics, rect);
                DrawButtonText(this.mobjAnimationHelperList[i], this.mobjButtons[i], e.Graphics, rect);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle[] rectangles = this.GetRectangles();
            for (int i = 0; i < rectangles.Length; ++i)
            {
                if (CaldazoUtils.HitTest(e.Location, rectangles[i]))
                {
                    this.mobjAnimationHelperList[i].Grow();
                }
                else
                {
                    this.mobjAnimationHelperList[i].Shrink();
                }
            }

            this.tmrAnimation.Start();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            foreach (GrowAnimateHelper animateHelper in this.mobjAnimationHelperList)
            {
                animateHelper.Shrink();
            }

            this.tmrAnimation.Start();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            switch (e.Button)
            {
                case MouseButtons.Left:
                    int i = this.GetLengthenButtonOverLocation(e.Location);
                    if (i != NONE)
                    {
                        LengthenButton lengthenButton = this.mobjButtons[i];
                        if (ButtonClick != null)
                        {
                            ButtonClick(this, new LengthenButtonEventArgs(lengthenButton));
                        }
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region tmrAnimation.Timer

        private void tmrAnimation_Tick(object sender, EventArgs e)
        {
            bool animating = false;
            foreach (GrowAnimateHelper o in this.mobjAnimationHelperList)
            {
                o.UpdateAnimation();
                if (o.IsAnimating)
                {
                    animating = true;
                }
            }

            if (!animating)
            {
                this.tmrAnimation.Stop();
            }

            this.Invalidate();
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrAnimation = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmrAnimation
            // 
            this.tmrAnimation.Interval = 30;
            this.tmrAnimation.Tick += new System.EventHandler(this.tmrAnimation_Tick);
            // 
            // LengthenButtonBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LengthenButtonBar";
            this.Size = new System.Drawing.Size(440, 67);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
