/*
 * Rectangle helpers: a point-containment alias and a merge that copies chosen fields from another
 * rectangle.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Caldazo.Interaction.Lib.Utils
{
    public static class RectangleExtensions
    {
        public enum MergeType
        {
            X, Y, Width, Height
        }

        public static bool IsPointOver(this Rectangle rectangle, Point point)
        {
            return rectangle.Contains(point);
        }

        /// <summary>
        /// Rectangle is a struct, so target is a copy and the receiver stays unchanged. Fields are
        /// copied in the order given, and no merge types returns the copy as it is. Merging
        /// (0,0,10,10) with (5,5,20,20) on X and Height gives (5,0,10,20).
        /// </summary>
        public static Rectangle MergeWith(this Rectangle rectangle, Rectangle otherRectangle, params MergeType[] mergeTypes)
        {
            Rectangle target = rectangle;

            foreach (var mergeType in mergeTypes)
            {
                switch (mergeType)
                {
                    case MergeType.X:
                        target.X = otherRectangle.X;
                        continue;

                    case MergeType.Y:
                        target.Y = otherRectangle.Y;
                        continue;

                    case MergeType.Width:
                        target.Width = otherRectangle.Width;
                        continue;

                    case MergeType.Height:
                        target.Height = otherRectangle.Height;
                        continue;
                }
            }

            return target;
        }
    }
}
