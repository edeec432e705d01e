/*
 * Draws a band in the highlight colour across the canvas and slides its top edge and height toward
 * a target using PathMaker steps. MoveTo either jumps at once or replaces both step queues.
 * NextFrame applies one step from each queue. Paint draws the band only while the rectangle is not
 * empty, and Empty clears the queues and hides the band.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Animation.Path;
using Caldazo.Interaction.Lib.Utils;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Animation.Animations
{
    public class SelectionBoxAnimation : IAnimation
    {
        const double ACCEL = 0.7;

        Rectangle _currentRect = Rectangle.Empty;
        Queue<int> _heightFrames = new Queue<int>();

        readonly Color _backgroundColor;
        readonly Color _borderColor;
        Queue<int> _topFrames = new Queue<int>();

        public SelectionBoxAnimation()
        {
            
            _borderColor = ControlPaint.Light(Color.FromKnownColor(KnownColor.Highlight));
            _backgroundColor = Color.FromKnownColor(KnownColor.Highlight);
        }

        public void Paint(Graphics g, Rectangle canvasRect)
        {
            // Only Y and Height come from the animated rectangle; X and Width stay those of the
            // canvas, so a target's X and Width have no visible effect.
            if (_currentRect != Rectangle.Empty)
            {
                canvasRect.Y = _currentRect.Y;
                canvasRect.Height = _currentRect.Height;

                g.FillRectangle(new SolidBrush(_backgroundColor), canvasRect);
                g.DrawRectangle(new Pen(_borderColor),canvasRect);
            }
        }

        public bool NextFrame()
        {
            // Taken before dequeuing, so the call that applies the last steps still returns true,
            // and only the following call returns false.
            bool hasFrame = _topFrames.Any().Or(_heightFrames.Any());

            if (_topFrames.Any())
            {
                _currentRect.Y += _topFrames.Dequeue();
            }

            if (_heightFrames.Any())
            {
                _currentRect.Height += _heightFrames.Dequeue();
            }

            return hasFrame;
        }

        public void MoveTo(Rectangle newRect,bool isInstantTransition = false)
        {
            if (isInstantTransition)
            {
                _topFrames.Clear();
                _heightFrames.Clear();
                _currentRect = newRect;
                return;
            }

            // Both queues are rebuilt from the current rectangle, so a MoveTo during a running
            // move starts again from wherever the band is now; from an empty box the path starts
            // at top 0 and height 0.
            _topFrames = new Queue<int>(new PathMaker(_currentRect.Top, newRect.Top,ACCEL).Make());
            _heightFrames = new Queue<int>(new PathMaker(_currentRect.Height, newRect.Height,ACCEL).Make());
        }

        public void Empty()
        {
            _topFrames.Clear();
            _heightFrames.Clear();

            _currentRect = Rectangle.Empty;
        }
    }
}
