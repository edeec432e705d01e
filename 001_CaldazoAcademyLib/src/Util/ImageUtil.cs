using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Pictures sized for a picture box (the person photos of the access and fiche screens).
    /// </summary>
    public static class ImageUtil
    {
        /// <summary>
        /// A width x height copy of the image: stretched to fill it, or (by default) scaled to fit
        /// with its proportions kept and centred, the rest left transparent.
        /// </summary>
        public static Image Resizer(Image image, int width, int height, bool stretch = false)
        {
            var resized = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (var graphics = Graphics.FromImage(resized))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                if (stretch)
                {
                    graphics.DrawImage(image, 0, 0, width, height);
                }
                else
                {
                    var scale = Math.Min((float)width / image.Width, (float)height / image.Height);
                    var w = image.Width * scale;
                    var h = image.Height * scale;
                    graphics.DrawImage(image, (width - w) / 2, (height - h) / 2, w, h);
                }
            }
            return resized;
        }
    }
}
