/*
 * Computes a rectangle with the source's aspect ratio, centred in a width-by-height box, either
 * fitted inside it with bars or, with fill, covering it and overflowing on one axis.
 */
namespace Caldazo.Academy.Lib.Util {
    using Caldazo.Academy.Lib.Util;


    using System.Drawing;

    public class CalcsUtil {
        public static Rectangle GetRectInsideSameAspectRatio(int sourceWidth, int sourceHeight, int width, int height, bool fill = false) {
            Rectangle result = new Rectangle(0, 0, width, height);
            float sourceAspect = (float)sourceWidth / sourceHeight;
            float targetAspect = (float)width / height;

            // See if we're filling (including cropping), or fitting (with letterboxing):
            if (sourceAspect > targetAspect ^ fill) {
                int prev = result.Height;
                result.Height = (int)(width / sourceAspect);
                result.Y += (prev - result.Height) / 2;
            } else {
                int prev = result.Width;
                result.Width = (int)(height * sourceAspect);
                result.X += (prev - result.Width) / 2;
            }
            return result;
        }
    }
}
