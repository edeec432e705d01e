/*
 * A line between two independently positioned endpoints. Both start at the absolute origin, and
 * the line is drawn in black at width 1 unless changed; the endpoint handlers are read afresh on
 * every paint and measure.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    public class LineNode : DrawNode
    {
        public LineNode()
            : this(null)
        {
        }

        public LineNode(DrawNode parentNode)
            : base(parentNode)
        {
            PositionHandlerA = new AbsolutePosition(new Point());
            PositionHandlerB = new AbsolutePosition(new Point());
            Color = Color.Black;
            LineWidth = 1;
        }

        public float LineWidth { get; set; }

        public IPositionHandler PositionHandlerA { get; set; }

        public IPositionHandler PositionHandlerB { get; set; }

        public Color Color { get; set; }

        public override void OnPaint(Graphics g)
        {            
            g.DrawLine(new Pen(Color, LineWidth),PositionHandlerA.GetLocation(),PositionHandlerB.GetLocation());
        }

        /// <summary>
        /// Ignores the offered rectangle and context and returns the span from endpoint A to
        /// endpoint B. When B lies left of or above A, the width or height comes out negative; e.g.
        /// A (10,10) and B (4,20) give a width of -6.
        /// </summary>
        public override RectangleF Measure(RectangleF rectF, NodeContext context)
        {
            var pointA = PositionHandlerA.GetLocation();
            var pointB = PositionHandlerB.GetLocation();

            return RectangleF.FromLTRB(pointA.X, pointA.Y, pointB.X, pointB.Y);
        }
    }
}
