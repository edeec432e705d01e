/*
 * Adds a point hit test to floating-point rectangles by treating the point as a zero-size
 * rectangle.
 */
namespace Caldazo.Academy.Lib.Extensions
{
    using System.Drawing;

    public static class RectangleExtensions
    {
        public static bool HitTest(this RectangleF rectangleF, PointF location)
        {
            // The zero-size rectangle uses strict comparisons, so points exactly on an edge do not
            // count as hits.
            return rectangleF.IntersectsWith(new RectangleF(location, SizeF.Empty));
        }
    }
}
