/*
 * Fills a solid rectangle at the position handler's location with the size handler's size. Color
 * starts as Color.Empty, which is fully transparent, so nothing visible is drawn until it is set.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    public class RectangleNode : SizedDrawNode
    {
        public RectangleNode()
            : this(null)
        {
        }

        public RectangleNode(DrawNode parentNode) : base(parentNode)
        {
        }

        public Color Color { get; set; }

        public override void OnPaint(Graphics g)
        {
            var point = PositionHandler.GetLocation();
            var size = SizeHandler.GetSize();
            g.FillRectangle(new SolidBrush(Color), new Rectangle(point,size));
        }
    }
}
