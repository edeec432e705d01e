/*
 * Paints a shadow frame around a rectangle from eight images loaded in the constructor. The four
 * corners are drawn once each, and the four edges are filled by repeating a strip image between
 * them. The rectangle is read from the position and size handlers at paint time, so the frame
 * follows any resize without extra state. The interior is not filled here.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Properties;
using Math = System.Math;

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class PaperNode : SizedDrawNode
    {
        #region Constructors

        public PaperNode()
            : this(null)
        {
        }

        public PaperNode(DrawNode parentNode)
            : base(parentNode)
        {
            _upLeftImage = Resources.up_left_shadow_paper;
            _leftImage = Resources.left_shadow_paper;
            _bottomLeftImage = Resources.bottom_left_shadow_paper;
            _bottomImage = Resources.bottom_shadow_paper;
            _bottomRightImage = Resources.bottom_right_shadow_paper;
            _rightImage = Resources.right_shadow_paper;
            _topRightImage = Resources.top_right_shadow_paper;
            _topImage = Resources.top_shadow_paper;
        }

        #endregion

        #region Fields

        private readonly Image _bottomImage;
        private readonly Image _bottomLeftImage;
        private readonly Image _bottomRightImage;
        private readonly Image _leftImage;
        private readonly Image _rightImage;
        private readonly Image _topImage;
        private readonly Image _topRightImage;
        private readonly Image _upLeftImage;

        #endregion

        public override void OnPaint(Graphics g)
        {
            Point definedPosition = PositionHandler.GetLocation();
            Size definedSize = SizeHandler.GetSize();
            g.DrawImage(_upLeftImage, definedPosition);
            g.DrawImage(_bottomLeftImage, definedPosition.X, definedPosition.Y + definedSize.Height - _bottomLeftImage.Height);
            g.DrawImage(_bottomRightImage, definedPosition.X + definedSize.Width - _bottomRightImage.Width, definedPosition.Y + definedSize.Height - _bottomLeftImage.Height);
            g.DrawImage(_topRightImage, definedPosition.X + definedSize.Width - _bottomRightImage.Width, definedPosition.Y);
            // Each edge loop starts one tile in from the near end and runs while it is still one
            // tile short of the far end, and the last tile gets whatever length is left. For
            // example, with Y 0, Height 35 and tile height 10, it draws at y 10 with height 10 and
            // at y 20 with height 5, then stops at 30. When the size is under two tiles, the loop
            // body never runs and only the corners show.
            for (int y = definedPosition.Y + _leftImage.Height; y < definedPosition.Y + definedSize.Height - _leftImage.Height; y += _leftImage.Height)
            {
                int height = Math.Min(definedPosition.Y + definedSize.Height - _leftImage.Height - y, _leftImage.Height);
                // DrawImage with an explicit width and height scales the image into that
                // rectangle, so a short last tile is squeezed rather than cropped.
                g.DrawImage(_leftImage, definedPosition.X, y, _leftImage.Width, height);
            }
            for (int x = definedPosition.X + _bottomImage.Width; x < definedPosition.X + definedSize.Width - _bottomImage.Width; x += _bottomImage.Width)
            {
                int width = Math.Min(definedPosition.X + definedSize.Width - _bottomImage.Width - x, _bottomImage.Width);
                // The bottom strip sits flush with the bottom edge because its own height is
                // subtracted from the rectangle's bottom.
                g.DrawImage(_bottomImage, x, definedPosition.Y + definedSize.Height - _bottomImage.Height, width, _bottomImage.Height);
            }
            for (int y = definedPosition.Y + _rightImage.Height; y < definedPosition.Y + definedSize.Height - _rightImage.Height; y += _rightImage.Height)
            {
                int height = Math.Min(definedPosition.Y + definedSize.Height - _rightImage.Height - y, _rightImage.Height);
                // The right strip sits flush with the right edge because its own width is
                // subtracted from the rectangle's right side.
                g.DrawImage(_rightImage, definedPosition.X + definedSize.Width - _rightImage.Width, y, _rightImage.Width, height);
            }
            for (int x = definedPosition.X + _topImage.Width; x < definedPosition.X + definedSize.Width - _topImage.Width; x += _topImage.Width)
            {
                int width = Math.Min(definedPosition.X + definedSize.Width - _topImage.Width - x, _topImage.Width);
                g.DrawImage(_topImage, x, definedPosition.Y, width, _topImage.Height);
            }
        }
    }
}
