/*
 * A container node whose own position follows a positioned parent at zero offset, or else sits at
 * the absolute origin. Its size is the bounding box spanning its own location and every child's
 * rectangle. Painting hands off to each child in turn, so later children are drawn over earlier
 * ones.
 */
using System;
using System.Drawing;
using System.Linq;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    public class GroupNode : PositionedDrawNode
    {
        public GroupNode()
            : this(null)
        {
        }

        public GroupNode(DrawNode parentNode)
            : base(parentNode)
        {
            var positionedDrawNode = parentNode as PositionedDrawNode;
            if (positionedDrawNode != null)
            {
                PositionHandler = new Positioning.Positions.RelativePosition(positionedDrawNode,
                                                                             new Point(0, 0));
            }
            else
            {
                PositionHandler = new Positioning.Positions.AbsolutePosition(new Point(0, 0));
            }
        }

        /// <summary>
        /// Snapshots each child's location and size, then spans from the smaller of the children's
        /// minimum and the group's own location to the children's furthest right and bottom edges.
        /// E.g. group at (0,0), children at (10,10) sized 20x20 and (40,5) sized 10x10: minx 0,
        /// miny 0, maxx 50, maxy 30, giving 50x30. A group with no children throws
        /// InvalidOperationException from Min.
        /// </summary>
        public override Size GetSize()
        {
            //calculate the size for this group
            var shapesCache = (from PositionedDrawNode x in this
                               select new ShapeCache
                               {
                                   // The typed range variable casts every child to
                                   // PositionedDrawNode, so a child of any other type throws
                                   // InvalidCastException here.
                                   Point = x.PositionHandler.GetLocation(),
                                   Size = x.GetSize()
                               }).ToArray();

            var location = this.PositionHandler.GetLocation();

            //caltulate minx
            var minx = Math.Min(shapesCache.Min(x => x.Point.X), location.X);
            //calculate miny
            var miny = Math.Min(shapesCache.Min(x => x.Point.Y), location.Y);

            //calculate maxX
            var maxx = shapesCache.Max(x => x.Point.X + x.Size.Width);
            //calculate maxY
            var maxy = shapesCache.Max(x => x.Point.Y + x.Size.Height);

            //return the calculated rectangle size
            return new Size(maxx - minx, maxy - miny);
        }

        private class ShapeCache
        {
            public Point Point { get; set; }

            public Size Size { get; set; }
        }

        public override void OnPaint(Graphics g)
        {
            //Paint back to front
            foreach (var shape in this)
            {
                shape.Paint(g);
            }
        }
    }
}
