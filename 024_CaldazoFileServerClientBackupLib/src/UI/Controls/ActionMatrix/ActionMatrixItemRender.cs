/*
 * Paints one action-matrix tile onto a Graphics surface: a rounded background inside the frame's
 * rectangle, an optional centred image, and the item's text centred in a title band along the
 * bottom. Item and Frame must be set before Paint is called. State chooses the background brush:
 * gray for None, and one of two blues for MouseOver and MouseClick. The title is drawn twice,
 * first one pixel higher in a near-black brush and then in place, which gives it a dark edge.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using Caldazo.FileServer.Client.Backup.Lib.Drawing;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.ActionMatrix
{
    internal class ActionMatrixItemRender
    {
        private static readonly Font TITLE_FONT = new Font("Franklin Ghotic Medium", 13, FontStyle.Regular, GraphicsUnit.Pixel);

        private ItemStates _state;

        public ActionMatrixItem Item { get; set; }

        public FrameNode Frame { get; set; }

        public ItemStates State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state != value)
                {
                    _state = value;
                }
            }
        }

        public void Paint(Graphics g)
        {
            Debug.Assert(Item != null, "Item != null");
            Debug.Assert(Frame != null, "Frame != null");

            var rect = Frame.GetRectangle();
            var rect1 = rect.Padding(5);
            // The title band is 60 px tall and as wide as the padded tile. It is placed at the
            // tile's bottom-left and then inset by 10, so the text sits over the lower part of the
            // tile.
            var rectTitle = new Rectangle(Point.Empty, new Size(rect1.Width, 60));
            rectTitle = rectTitle.AlignToBottom(rect1).AlignToLeft(rect1).Padding(10);

            Brush bkgBrush = new SolidBrush(StyleConstants.COLOR_GRAY);
            Brush titleBrush = new SolidBrush(StyleConstants.COLOR_SILVER_2);

            switch (State)
            {
                case ItemStates.None:
                    break;
                case ItemStates.MouseOver:
                    bkgBrush = new SolidBrush(StyleConstants.COLOR_BLUE_1);
                    titleBrush = new SolidBrush(StyleConstants.COLOR_SILVER_2);
                    break;
                case ItemStates.MouseClick:
                    bkgBrush = new SolidBrush(StyleConstants.COLOR_BLUE_2);
                    titleBrush = new SolidBrush(StyleConstants.COLOR_SILVER_2);
                    break;
                default:
                    // Any state without a case here throws, so a new ItemStates member needs its
                    // own case.
                    throw new ArgumentOutOfRangeException();
            }

            g.FillRoundRectangle(bkgBrush, rect1, 15);
            
            if (Item.Image != null)
            {
                // The image area is the tile inset by 10 on the left, top and right, and by 50 at
                // the bottom, which keeps it above the title band.
                var rectImg = Rectangle.FromLTRB(rect1.Left + 10, rect1.Top + 10, rect1.Right - 10, rect1.Bottom - 50);
                var rImage = new Rectangle(rectImg.Location, Item.Image.Size);
                // This centres the image at its natural size. For example, an area 180 px wide and
                // an image 64 px wide give an offset of 58. A larger image gets a negative offset
                // and spills out evenly, because it is never scaled.
                rImage.Offset((rectImg.Width - rImage.Width) / 2, (rectImg.Height - rImage.Height) / 2);
                g.DrawImage(Item.Image, rImage);
            }
            
            var rect2 = rectTitle;
            rect2.Offset(0, -1);
            // The shadow pass must come first so that the coloured text on the next line is
            // painted over it.
            g.DrawString(Item.Text, TITLE_FONT, new SolidBrush(ColorTranslator.FromHtml("#0b0b0b")), rect2, StringAlignment.Center, StringAlignment.Center);
            g.DrawString(Item.Text, TITLE_FONT, titleBrush, rectTitle, StringAlignment.Center, StringAlignment.Center);
        }

        internal enum ItemStates
        {
            None,
            MouseOver,
            MouseClick
        }
    }
}
