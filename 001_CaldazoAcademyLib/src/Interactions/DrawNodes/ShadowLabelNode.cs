/*
 * Draws a text label twice to give it a drop shadow, and measures the label's wrapped text.
 * Painting reads the location from PositionHandler and the size from GetSize. GetSize uses the
 * assigned size handler when there is one and otherwise falls back to the base label. Both
 * measuring and drawing use word wrapping with an ellipsis for cut-off words, so the measured box
 * matches the drawn text.
 */
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;

namespace Caldazo.Academy.Lib.Interactions.DrawNodes
{
    public class ShadowLabelNode : LabelNode
    {
        private static readonly StringFormat _DEFAULT_STRING_FORMAT;

        public ShadowLabelNode()
        {
            // Defaults: dark grey text over a light grey shadow in an 11-pixel Tahoma font.
            Color = ColorTranslator.FromHtml("#4e4e4e");
            ShadowColor = ColorTranslator.FromHtml("#e0e0e0");
            Font = new Font("Tahoma", 11, GraphicsUnit.Pixel);

        }

        static ShadowLabelNode()
        {
            _DEFAULT_STRING_FORMAT = new StringFormat();
        }

        public Color ShadowColor { get; set; }

        /// <summary>
        /// Wraps the text inside the given width and height, truncated to ints. It keeps the
        /// incoming location and replaces only the size with the measured text size, so the result
        /// can be smaller than rectF.
        /// </summary>
        public override RectangleF Measure(RectangleF rectF, NodeContext context)
        {
            TextFormatFlags flags =
                                   TextFormatFlags.WordBreak |
                                   TextFormatFlags.WordEllipsis;

            Size textSize = TextRenderer.MeasureText(
                context.Graphics,
                Text,
                Font,
                new Size((int)rectF.Size.Width, (int)rectF.Size.Height),
                flags);
            
            var size = new RectangleF(rectF.Location, textSize);

            return size;
        }


        private ISizeHandler _sizeHandler;

        public override ISizeHandler SizeHandler
        {
            get { return _sizeHandler; }
            set { _sizeHandler = value; }
        }

        /// <summary>
        /// A size handler, when set, overrides the base label's own sizing.
        /// </summary>
        public override Size GetSize()
        {
            if (_sizeHandler != null)
                return _sizeHandler.GetSize();

            return base.GetSize();
        }

        public override void OnPaint(Graphics g)
        {
            Point location = PositionHandler.GetLocation();
            // Adds the Graphics transform's translation, truncated to ints, to the node position.
            // Any scale or rotation in the transform is not applied to the location.
            location.Offset((int)g.Transform.OffsetX, (int)g.Transform.OffsetY);
            location.Offset(1, 1); //offset x and y to simulate a shadow effect by overlapping two labels text.
            Rectangle rect = new Rectangle(location, GetSize());
            //draw the shadow.
            TextFormatFlags flags =
                                  TextFormatFlags.WordBreak |
                                  TextFormatFlags.WordEllipsis;

            // The shadow is drawn first so that the main text, drawn afterwards, covers it.
            // Example: a location of (15,20) puts the shadow at (16,21) and the text at (15,20),
            // leaving a one-pixel light edge below and to the right.
            TextRenderer.DrawText(g, Text, Font, rect, ShadowColor, flags);

            //draw the content.
            location.Offset(-1, -1);
            // The rectangle is rebuilt because Rectangle copied the location when it was created,
            // so moving the point back does not move the old rect.
            rect = new Rectangle(location, GetSize());
            TextRenderer.DrawText(g, Text, Font, rect, Color, flags);
        }
        

    }
}
