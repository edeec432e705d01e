// The images of this library, each drawn here as a plain sign under the name the code uses.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Caldazo.FileServer.Client.Backup.Lib.Properties
{
    internal class Resources
    {
        internal static Bitmap red_sign
        {
            get { return Sign(32, Color.Firebrick, "×"); }
        }

        internal static Bitmap green_sign
        {
            get { return Sign(32, Color.SeaGreen, "✓"); }
        }

        internal static Bitmap backup_config
        {
            get { return Sign(48, Color.SteelBlue, "⚙"); }
        }

        internal static Bitmap clean_disk
        {
            get { return Sign(48, Color.DarkOrange, "♻"); }
        }

        internal static Bitmap caldazo_backup_icon
        {
            get { return Sign(48, Color.FromArgb(0, 0xae, 0xff), "B"); }
        }

        /// <summary>
        /// A still picture: a file going up to the cloud.
        /// </summary>
        internal static Bitmap transfering_anim
        {
            get
            {
                var bitmap = new Bitmap(312, 87);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillRectangle(Brushes.SteelBlue, 40, 25, 40, 50);
                    g.FillEllipse(Brushes.LightSkyBlue, 220, 20, 70, 45);
                    using (var pen = new Pen(Color.FromArgb(0, 0xae, 0xff), 6) { EndCap = LineCap.ArrowAnchor })
                        g.DrawLine(pen, 95, 50, 205, 45);
                }
                return bitmap;
            }
        }

        private static Bitmap Sign(int size, Color color, string glyph)
        {
            var bitmap = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
            using (var font = new Font(FontFamily.GenericSansSerif, size / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(brush, 1, 1, size - 2, size - 2);
                g.DrawString(glyph, font, Brushes.White, new RectangleF(0, 0, size, size), format);
            }
            return bitmap;
        }
    }
}
