/*
 * Fluent helpers that shrink a Rectangle or line one edge up with a base rectangle; because
 * Rectangle is a struct passed by value, each works on a copy and returns it, leaving the caller's
 * variable unchanged.
 */
using System.Drawing;

namespace System.Drawing
{
	static class RectangleExtensions
	{
		public static Rectangle Padding(this Rectangle rectangle, int all)
		{
			// Shrinks every side by all: (0,0,100,50) with 5 becomes (5,5,90,40).
			rectangle.Inflate(-all, -all);
			return (rectangle);
		}

		public static Rectangle AlignToLeft(this Rectangle rectangle, Rectangle baseRectangle)
		{
			rectangle.X = baseRectangle.Left;
			return (rectangle);
		}

		public static Rectangle AlignToRight(this Rectangle rectangle, Rectangle baseRectangle)
		{
			rectangle.X = baseRectangle.Right - rectangle.Width;
			return (rectangle);
		}

		public static Rectangle AlignToTop(this Rectangle rectangle, Rectangle baseRectangle)
		{
			rectangle.Y = baseRectangle.Top;
			return (rectangle);
		}

		public static Rectangle AlignToBottom(this Rectangle rectangle, Rectangle baseRectangle)
		{
			rectangle.Y = baseRectangle.Bottom - rectangle.Height;
			return (rectangle);
		}
	}
}
