/*
 * Draws a button as a filled rounded rectangle with a border, then draws its text centred on one
 * line, within bounds taken from the node's position and size handlers.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class ButtonNode : SizedDrawNode
    {
        public ButtonNode() : base(null)
        {
            Initialize();
        }

        public ButtonNode(DrawNode parentNode) : base(parentNode)
        {
            Initialize();
        }


        public string Text { get; set; }

        public Color TextColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        public float PenWeight { get; set; }

        public Font Font { get; set; }

        /// <summary>
        /// Sets only the text colour, an 11-pixel Tahoma font and a 1-pixel pen; BackgroundColor,
        /// BorderColor and Text keep their defaults until assigned.
        /// </summary>
        void Initialize()
        {
            TextColor = Color.FromKnownColor(KnownColor.ControlText);
            Font = new Font("Tahoma", 11,FontStyle.Regular,GraphicsUnit.Pixel);
            PenWeight = 1;
        }

        /// <summary>
        /// Bounds shrink on every side by the pen width rounded up, e.g. 1 for PenWeight 1.
        /// cornerRadius is the size of each arc's bounding square, so 20 gives corners of radius
        /// 10. The arcs run clockwise from top-left, CloseAllFigures joins them with straight
        /// edges, and the caller's pen gets round caps.
        /// </summary>
        private void DrawRoundedRectangle(Graphics g, Rectangle bounds, int cornerRadius, Pen drawPen, Color fillColor)
        {
            int strokeOffset = Convert.ToInt32(Math.Ceiling((double)drawPen.Width));
            bounds = Rectangle.Inflate(bounds, -strokeOffset, -strokeOffset);
            
            drawPen.EndCap = drawPen.StartCap = LineCap.Round;
            GraphicsPath gfxPath = new GraphicsPath();

            gfxPath.AddArc(bounds.X, bounds.Y, cornerRadius, cornerRadius, 180, 90);
            gfxPath.AddArc(bounds.X + bounds.Width - cornerRadius, bounds.Y, cornerRadius, cornerRadius, 270, 90);
            gfxPath.AddArc(bounds.X + bounds.Width - cornerRadius, bounds.Y + bounds.Height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
            gfxPath.AddArc(bounds.X, bounds.Y + bounds.Height - cornerRadius, cornerRadius, cornerRadius, 90, 90);
            gfxPath.CloseAllFigures();

            g.FillPath(new SolidBrush(fillColor), gfxPath);
            g.DrawPath(drawPen, gfxPath);
        }

        public override void OnPaint(Graphics g)
        {
            Rectangle bounds = new Rectangle(PositionHandler.GetLocation(),SizeHandler.GetSize());

            DrawRoundedRectangle(g,bounds,20,new Pen(BorderColor,PenWeight),BackgroundColor);

            // NoWrap keeps the text on one line, and NoClip lets it draw past the bounds.
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            format.Alignment = format.LineAlignment = StringAlignment.Center;

            // Moving the top down 2 and reducing the height by 2 shifts the vertical centre down
            // by 1 pixel.
            Rectangle adjustedBounds = bounds;
            adjustedBounds.Y += 2;
            adjustedBounds.Height -= 2;

            g.DrawString(Text,Font,new SolidBrush(TextColor),adjustedBounds,format);
        }
    }
}
