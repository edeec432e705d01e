/*
 * Paints a header user control with a gradient background, an optional image centered in a
 * 60-pixel left strip, and a title with a description beside it. Setting Image, Title or
 * Description to a different value stores it and invalidates the control, so the next paint shows
 * it. OnPaintBackground fills the gradient first, then OnPaint draws the image and text on top.
 */
using System.ComponentModel;
using System.Drawing;
namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
	public class HeaderControl : System.Windows.Forms.UserControl
	{
		private System.Drawing.Image mobjImage;
		private string mstrTitle = string.Empty;
		private string mstrDescription = string.Empty;
		private System.ComponentModel.IContainer components = null;
		public System.Drawing.Image Image
		{
			get
			{
				return this.mobjImage;
			}
			set
			{
				// Image has no equality operator of its own, so this compares references and only
				// a different object triggers a repaint.
				if (this.mobjImage != value)
				{
					this.mobjImage = value; 
					this.Invalidate(); 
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

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// The gradient is laid out over this fixed square from the origin, not over the
			// control's size, so resizing does not move the color stops.
			Rectangle rectangle = new Rectangle(0, 0, 1768, 1768); 
			System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0), new Point(rectangle.Size), 
																										Color.AliceBlue, Color.DeepSkyBlue); 
			System.Drawing.Drawing2D.ColorBlend colorBlend = new System.Drawing.Drawing2D.ColorBlend(0x04);
			colorBlend.Colors = new Color[] { Color.LightSteelBlue, Color.AliceBlue, Color.White, Color.White};
			// These colors replace the two given to the brush: steel blue at the start fades to
			// alice blue by 2% and to white by 5% of the gradient line.
			colorBlend.Positions = new float[] {0.0f, 0.02f, 0.05f, 1.0f};
			linearGradientBrush.InterpolationColors = colorBlend; 
			e.Graphics.FillRectangle(linearGradientBrush, 0, 0, this.Width, this.Height);
		}

		private void DrawTitle(Graphics g)
		{
			// The title is drawn at a point and does not wrap.
			g.DrawString(this.mstrTitle, new Font("Franklin Gothic Medium", 21.0f, FontStyle.Regular, GraphicsUnit.Point), 
				new SolidBrush(Color.Black), 60.0f, 00.0f);
			// The description is laid out in a 394 by 40 box at (64,36), so it wraps there and is
			// clipped to that box.
			g.DrawString(this.mstrDescription, new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point), 
				new SolidBrush(Color.Black), new RectangleF(64.0f, 36.0f, 394.0f, 40.0f));
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.mobjImage != null)
			{
				Rectangle rectangle = new Rectangle(0, 0, 0x3c, this.Height);
				// For a 32 by 32 image in the 82-high control, x = (60 - 32) / 2 = 14 and y = (82
				// - 32) / 2 = 25.
				e.Graphics.DrawImage(this.mobjImage, (rectangle.Width - this.mobjImage.Width) / 2, (rectangle.Height - this.mobjImage.Height) / 2);
			}
			this.DrawTitle(e.Graphics);
		}

		public HeaderControl()
		{
			this.InitializeComponent();
			// ResizeRedraw makes a resize repaint the whole gradient, and double buffering keeps
			// the two paint stages from flickering.
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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

	}
}
