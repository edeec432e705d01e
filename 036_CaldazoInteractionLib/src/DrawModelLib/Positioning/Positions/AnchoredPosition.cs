/*
 * Places a point relative to a reference node's current bounds, using per-edge offsets. The
 * offsets start as Left 0 and Top 0, so by default the point sits at the reference node's top-left
 * corner. The location is recomputed on every call, so it follows the reference node as it moves
 * or resizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Extensions;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions
{
    public class AnchoredPosition : IPositionHandler
    {
        private readonly PositionedDrawNode _refNode;
        private readonly Dictionary<AnchorPoints, Int32> _anchorMap = new Dictionary<AnchorPoints, Int32>();

        public AnchoredPosition(PositionedDrawNode refNode)
        {
            if (refNode == null) throw new ArgumentNullException("refNode");
            this._refNode = refNode;


            //Set default anchor points
            this.Anchor(AnchorPoints.Left);
            this.Anchor(AnchorPoints.Top);
        }

        /// <summary>
        /// Each stored edge adds its offset, and Right or Bottom also add the reference width or
        /// height; additions commute, so dictionary order does not matter. E.g. a reference at
        /// (10,20) sized 100x50, with Right 5 added to the defaults, gives (115,20).
        /// </summary>
        public virtual Point GetLocation()
        {
            var point = _refNode.PositionHandler.GetLocation();
            var size = _refNode.GetSize();

            foreach (var entry in _anchorMap)
            {
                switch (entry.Key)
                {
                    case AnchorPoints.Left:
                        point.X += entry.Value;
                        break;
                    case AnchorPoints.Right:
                        point.X += size.Width + entry.Value;
                        break;
                    case AnchorPoints.Top:
                        point.Y += entry.Value;
                        break;
                    case AnchorPoints.Bottom:
                        point.Y += size.Height + entry.Value;
                        break;
                }
            }
            return point;
        }

        public AnchoredPosition Anchor(AnchorPoints anchorPoint)
        {
            return this.Anchor(anchorPoint, 0);
        }

        public AnchoredPosition Anchor(AnchorPoints anchorPoint, int value)
        {            
            _anchorMap[anchorPoint] = value;
            return this;
        }
    }
}
