/*
 * Drawing helpers for Graphics: a filled rounded rectangle built from pies and rectangles, a
 * DrawString overload that takes both alignments directly, and PrepareGraphics, which both
 * controls here call at the start of OnPaint to turn on anti-aliased, high-quality rendering.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace System.Drawing
{
	static class GraphicsExtension
	{
		public static void FillRoundRectangle(this Graphics g, Brush brush, RectangleF rect, int round)
		{
			// Each corner is a quarter pie with diameter 2*round, so with rect (0,0,100,50) and
			// round 10 the pies sit in 20x20 squares at each corner.
			var r = round*2;
			// 画4个角（用Pie方法画圆）
			g.FillPie(brush, rect.Left, rect.Top, r, r, -180, 90);
			g.FillPie(brush, rect.Right - r, rect.Top, r, r, -90, 90);
			g.FillPie(brush, rect.Right - r, rect.Bottom - r, r, r, 0, 90);
			g.FillPie(brush, rect.Left, rect.Bottom - r, r, r, 90, 90);
			// 填充整个矩形除去圆角的区域
			var ith = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
			// The middle shrinks by round-1 per side, one pixel less than the strip width, so it
			// overlaps the edge strips: here it becomes (9,9,82,32).
			ith.Inflate(-(round - 1), -(round - 1));
			g.FillRectangle(brush, ith); // 中间
			g.FillRectangle(brush, rect.Left + round, rect.Top, rect.Width - r, round); // 上
			g.FillRectangle(brush, rect.Left, rect.Top + round, round, rect.Height - r); // 左
			g.FillRectangle(brush, rect.Left + round, rect.Bottom - round, rect.Width - r, round); // 下
			g.FillRectangle(brush, rect.Right - round, rect.Top + round, round, rect.Height - r); // 右
		}

		public static void DrawString(this Graphics g, string text, Font font, Brush brush, Rectangle rectangle,
			StringAlignment alignment, StringAlignment vertAligment)
		{
			var format = new StringFormat();
			format.Alignment = alignment;
			format.LineAlignment = vertAligment;
			// No trimming is applied to text that overflows the rectangle.
			format.Trimming = StringTrimming.None;

			g.DrawString(text, font, brush, rectangle, format);
		}

		public static void PrepareGraphics(this Graphics g)
		{
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
		}
	}
}
