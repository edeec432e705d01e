/*
 * A label that draws its text twice: first a light shadow one pixel down and right, then the
 * darker text on top.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;

namespace Caldazo.Academy.BoutiquePlugin.Interactions
{
    public class ShadowLabelNode : LabelNode
    {
        public ShadowLabelNode()
        {
            Color = ColorTranslator.FromHtml("#4e4e4e");
            ShadowColor = ColorTranslator.FromHtml("#e0e0e0");
            Font = new Font("Tahoma", 11, GraphicsUnit.Pixel);
        }

        public Color ShadowColor { get; set; }

        public override void OnPaint(Graphics g)
        {
            // The shadow is drawn first so the main text paints over it; the second Offset undoes
            // the first, so the main text lands at the label's own location.
            var point = PositionHandler.GetLocation();
            point.Offset(1, 1);
            g.DrawString(Text, Font, new SolidBrush(ShadowColor), point);
            point.Offset(-1, -1);
            g.DrawString(Text, Font, new SolidBrush(Color), point);
        }
    }
}
