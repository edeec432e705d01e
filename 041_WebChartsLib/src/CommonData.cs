/*
 * Plain container of public fields for image, legend and pie-slice sizes, angles, percentages,
 * colors and values, with no behavior.
 */
using System.Drawing;

namespace WebChartsLib
{
    public class CommonData
    {
        public float imgWidth, imgHeight;
        public float legendWidth, valWidth, percentWidth;
        public Rectangle[] pieRect;
        public float pieWidth;
        public float[] startAngle, sweepAngle, percentVal;
        public Color[] secColor;
        public float[] primaryVal;
    }
}
