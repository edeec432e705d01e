using System.Collections.Generic;
using System.Drawing;

namespace Caldazo.Academy.BodyBuilderPlugin.Util
{
    /// <summary>
    /// Text colours of the workout sheet grids: each training name gets the next colour of a fixed
    /// palette the first time it is seen and keeps it until Reset, so the rows of one training
    /// share a colour. The palette restarts after its last colour.
    /// </summary>
    public class TrainingColors
    {
        private static readonly Color[] Palette =
        {
            Color.Black, Color.DarkBlue, Color.DarkGreen, Color.DarkRed, Color.DarkMagenta,
            Color.DarkOrange, Color.Teal, Color.SaddleBrown
        };

        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        public void Reset()
        {
            _colors.Clear();
        }

        public Color GetColor(string trainingName)
        {
            Color color;
            if (!_colors.TryGetValue(trainingName ?? string.Empty, out color))
            {
                color = Palette[_colors.Count % Palette.Length];
                _colors[trainingName ?? string.Empty] = color;
            }
            return color;
        }
    }
}
