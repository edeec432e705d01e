/*
 * Lightens or darkens a color by passing it through ControlPaint.Light or ControlPaint.Dark once
 * per step, each pass starting from the previous result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Interaction.Lib.Interaction.Queues
{
    public static class ColorExtensions
    {
        public static Color Lighten(this Color baseColor, int steps)
        {
            Color result = baseColor;

            // Zero or negative steps return the color unchanged.
            for (int i = 0; i < steps; i++)
                result = ControlPaint.Light(result);

            return result;
        }

        public static Color Darken(this Color baseColor, int steps)
        {
            Color result = baseColor;

            for (int i = 0; i < steps; i++)
                result = ControlPaint.Dark(result);

            return result;
        }
    }
}
