/*
 * Reveals an image downwards frame by frame. ExpandTo fixes the target left, top and width, resets
 * the height to zero and queues height increments from PathMaker. Each NextFrame adds one
 * increment and reports whether one was available. Before ExpandTo the queue is empty, so
 * NextFrame returns false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Caldazo.Interaction.Lib.Extensions;
using Caldazo.Interaction.Lib.Interaction.Animation.Path;

namespace Caldazo.Interaction.Lib.Interaction.Animation.Animations
{
    public class ExpandImageAnimation: IAnimation
    {
        private const double ACCEL = 0.7;
        Rectangle _currentRect;

        private Queue<int> _heightFrames = new Queue<int>();

        public Image Image
        {
            get; set;
        }

        public void Paint(Graphics g, Rectangle canvasRect)
        {
            if(!Image.IsNull())
            {
                var rectFrame = _currentRect;
                // Draws only the top Width by Height portion of the source image at the current
                // corner, so the picture is uncovered from the top rather than scaled.
                g.DrawImage(Image, rectFrame.X, rectFrame.Y, new Rectangle(0,0, rectFrame.Width, rectFrame.Height), GraphicsUnit.Pixel);
            }
        }

        public bool NextFrame()
        {
            var hasMore = _heightFrames.Any();
            if (hasMore)
            {
                _currentRect.Height += _heightFrames.Dequeue();
            }
            return hasMore;
        }

        public void ExpandTo(Rectangle targetRect)
        {
            _currentRect.Y = targetRect.Y;
            _currentRect.X = targetRect.X;
            _currentRect.Width = targetRect.Width;
            _currentRect.Height = 0;

            _heightFrames = new PathMaker(_currentRect.Height, targetRect.Height, ACCEL).MakeQueue();
        }
    }
}
