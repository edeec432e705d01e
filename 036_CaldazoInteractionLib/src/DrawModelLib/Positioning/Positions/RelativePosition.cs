/*
 * Places a point at a fixed offset, defaulting to (0,0), from another node's current location,
 * recomputed on each call. Point is a value type, so offsetting the local copy leaves the other
 * node untouched. E.g. a node at (30,40) with offset (5,-5) gives (35,35).
 */
using System;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions
{
    public class RelativePosition : IPositionHandler
    {
        private readonly Point _offsetPoint;
        private readonly PositionedDrawNode _relativeToNode;

        public RelativePosition(PositionedDrawNode relativeToNode, Point offsetPoint = new Point())
        {
            if (relativeToNode == null) throw new ArgumentNullException("relativeToNode");
            this._relativeToNode = relativeToNode;
            this._offsetPoint = offsetPoint;
        }

        public virtual Point GetLocation()
        {
            var point = _relativeToNode.PositionHandler.GetLocation();
            point.Offset(_offsetPoint);
            return point;
        }
    }
}
