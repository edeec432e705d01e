/*
 * Darkens the canvas with a black overlay whose alpha is animated. FadeIn and FadeOut replace the
 * pending queue with PathMaker steps from the current alpha to 190 or to 0. Each Paint applies one
 * step, and NextFrame reports whether any steps remain.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Animation.Path;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Animation.Animations
{
    public class FadingAnimation : IAnimation
    {
        const double ACCEL = 0.4;
        const int FADE_IN = 190;
        const int FADE_OUT = 0;

        Queue<int> _alphaTranstions = new Queue<int>();
        int _currentAlpha = 0;

        public void Paint(Graphics g, Rectangle canvasRect)
        {
            // Steps are used up here in Paint, not in NextFrame, so the fade moves on once per
            // repaint rather than once per timer tick.
            if (_alphaTranstions.Any())
            {
                _currentAlpha += _alphaTranstions.Dequeue();
            }

            g.FillRectangle(new SolidBrush(Color.FromArgb(_currentAlpha, Color.Black)), canvasRect);
        }

        public bool NextFrame()
        {
            return _alphaTranstions.Any();
        }

        public void FadeIn()
        {
            _alphaTranstions = new Queue<int>(new PathMaker(_currentAlpha, FADE_IN, ACCEL).Make());
        }

        public void FadeOut()
        {
            _alphaTranstions = new Queue<int>(new PathMaker(_currentAlpha, FADE_OUT, ACCEL).Make());
        }
    }
}
