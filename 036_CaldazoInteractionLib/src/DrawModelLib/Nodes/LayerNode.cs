/*
 * Holds children without laying them out: each child is measured in the same rectangle the layer
 * receives, and each is painted in turn. The layer's position follows a positioned parent at zero
 * offset or sits at the absolute origin. Its size comes from the size handler, and Measure can
 * report the union of the children's measured rectangles instead of the input.
 */
using System;
using System.Linq;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    /// <summary>
    /// This node represents a logical group of shapes
    /// No layout is applied
    /// The shapes must be processed
    /// </summary>
    public class LayerNode : SizedDrawNode
    {
        public LayerNode()
            : this(null)
        { }

        public LayerNode(DrawNode parentNode)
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

        public override Size GetSize()
        {
            return SizeHandler.GetSize();
        }

        public override void OnPaint(Graphics g)
        {
            //Paint back to front
            foreach (var shape in this)
            {
                shape.Paint(g);
            }
        }

        public bool IsAutoSize { get; set; }

        /// <summary>
        /// Every child is measured against the same input rectangle, and the results are merged
        /// into one bounding box. E.g. children measured at (0,0,10,10) and (5,20,10,10) merge to
        /// (0,0,15,30). With IsAutoSize false, or with no children, the input rectangle comes back
        /// unchanged.
        /// </summary>
        public override RectangleF Measure(RectangleF rectF, NodeContext context)
        {
            RectangleF? boundsRect = null;
            RectangleF actualRect;

            foreach (var drawNode in this)
            {
                actualRect = drawNode.Measure(rectF, context);
                
                boundsRect = SumRectangleF(boundsRect, actualRect);
            }

            //Override the size only if it's auto
            return IsAutoSize ? boundsRect ?? rectF: rectF;
        }

        /// <summary>
        /// A null first argument means nothing has been accumulated yet, so the second rectangle is
        /// taken as is.
        /// </summary>
        private RectangleF SumRectangleF(RectangleF? recta, RectangleF rectb)
        {
            if (!recta.HasValue)
                return rectb;

            var rectaVal = recta.Value;

            return RectangleF.FromLTRB(Math.Min(rectaVal.Left, rectb.Left),
                                               Math.Min(rectaVal.Top, rectb.Top),
                                               Math.Max(rectaVal.Right, rectb.Right),
                                               Math.Max(rectaVal.Bottom, rectb.Bottom));
        }
    }
}
