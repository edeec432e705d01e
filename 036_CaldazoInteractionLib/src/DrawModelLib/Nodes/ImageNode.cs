/*
 * Draws an Image at its natural size with its top-left corner at the position handler's location;
 * with no image it reports Size.Empty.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    public class ImageNode : PositionedDrawNode
    {
        public ImageNode() : base(null)
        {
        }

        public Image Image { get; set; }

        public override void OnPaint(Graphics g)
        {
            var point = PositionHandler.GetLocation();
            g.DrawImage(Image, point);
        }

        public override Size GetSize()
        {
            return Image != null ? Image.Size : Size.Empty;
        }
    }
}
