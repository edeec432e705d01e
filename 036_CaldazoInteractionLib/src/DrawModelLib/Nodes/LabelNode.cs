/*
 * Draws one string at the position handler's location. It reports its size by measuring the text
 * against a private 10x10 bitmap's Graphics, so sizing works outside a paint call. The fluent
 * setters return the label for chaining.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Utils;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes
{
    public class LabelNode : SizedDrawNode
    {        
        private readonly Bitmap _dummyBitmap;
        private readonly Graphics _dummyGraphics;

        /// <summary>
        /// The Font and Color defaults are applied only here, after the chained constructor runs; a
        /// label built with a parent keeps a null Font until SetFont is called.
        /// </summary>
        public LabelNode() : this(null)
        {
            Color = Color.Black;
            Font = new Font("Franklin Gothic Book", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        public LabelNode(DrawNode parentNode)
            : base(parentNode)
        {
            _dummyBitmap = new Bitmap(10, 10);
            _dummyGraphics = Graphics.FromImage(_dummyBitmap);            
        }

        public string Text { get; set; }

        public Font Font { get; set; }

        public Color Color { get; set; }

        public LabelNode SetText(string text)
        {
            Text = text;
            return this;
        }

        public LabelNode SetFont(Font font)
        {
            Font = font;
            return this;
        }

        public LabelNode SetColor(Color color)
        {
            Color = color;
            return this;
        }

        public override void OnPaint(Graphics g)
        {
            var point = PositionHandler.GetLocation();
            g.DrawString(Text, Font, new SolidBrush(Color), point);
        }

        public override Size GetSize()
        {            
            // Empty text is measured as a single space so the height still reflects the font.
            // MeasureString's float size is truncated, e.g. 45.7 becomes 45.
            string text = String.IsEmpty(Text) ? " " : Text;

            var textSize = _dummyGraphics.MeasureString(text, Font);
            
            return new Size((int)textSize.Width, (int)textSize.Height);
        }
    }
}
