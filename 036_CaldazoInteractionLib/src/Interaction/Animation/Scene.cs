/*
 * Runs animations on a Windows Forms timer every 10 ms and paints them for an owner control. Start
 * adds an animation and starts the timer. Each tick advances every animation and invalidates the
 * owner; once none advanced, it removes them all and calls their finish callbacks, and it stops
 * the timer when the list is empty. Paint draws the current animations in ascending priority.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Animation
{
    public class Scene
    {
        const int FRAMES_INTERVAL = 10;
        
        readonly List<AnimationInfo> _animations = new List<AnimationInfo>();
        readonly Timer _motionTimer = new Timer();
        private readonly Control _ownerControl;

        public Scene(Control ownerControl)
        {
            if (ownerControl == null)
            {
                throw new ArgumentNullException("ownerControl");
            }

            _ownerControl = ownerControl;

            _motionTimer.Tick += _motionTimer_Tick;
            _motionTimer.Interval = FRAMES_INTERVAL;
        }

    

        /// <summary>
        /// Min and Max throw InvalidOperationException while no animation is in the list.
        /// </summary>
        public int MinPriority
        {
            get { return _animations.Min(x => x.Priority); }
        }

        public int MaxPriority
        {
            get { return _animations.Max(x => x.Priority); }
        }
        
        /// <summary>
        /// Adding the same animation twice creates two entries, so its NextFrame runs twice per
        /// tick and it is painted twice.
        /// </summary>
        public void Start(IAnimation animation, int prio = 0, EventHandler callbackOnFinish = null)
        {
            AnimationInfo animationInfo = new AnimationInfo(animation, prio, callbackOnFinish);

            _animations.Add(animationInfo);
            _motionTimer.Start();
        }

        public void Stop(IAnimation animation) {}

        void _motionTimer_Tick(object sender, EventArgs e)
        {
            // NextFrame is called on every animation before All runs, since All stops at the first
            // one that returns true; finished animations are kept and removed together only when none
            // advance.
            if (_animations.Select(x => x.Animation.NextFrame()).ToArray().All(advanced => !advanced))
            {
                // A finished animation stays in the list, painted in its last state, until every
                // animation has finished. The list is copied because it changes inside the loop,
                // and callbacks run in start order with a null sender.
                AnimationInfo[] animations = _animations.ToArray();

                foreach (AnimationInfo animationInfo in animations)
                {
                    _animations.Remove(animationInfo);
                    animationInfo.InvokeFinishedCallback();
                }
            }

            // Also covers a tick with an empty list: All is then true, nothing is removed, and the
            // timer stops.
            if (!_animations.Any())
            {
                _motionTimer.Stop();
            }

            // On the tick that removes the animations, this repaint draws none of them.
            _ownerControl.Invalidate();
        }

        public void Paint(Graphics g, Rectangle canvasRectangle)
        {
            // OrderBy is stable, so equal priorities paint in start order, and higher priorities
            // paint later, over lower ones.
            foreach (AnimationInfo animationInfo in _animations.OrderBy(x => x.Priority))
            {
                animationInfo.Animation.Paint(g,canvasRectangle);
            }
        }


        /// <summary>
        /// Pairs an animation with its paint priority and optional finish callback; a null
        /// animation is rejected.
        /// </summary>
        public class AnimationInfo
        {
            readonly IAnimation _animation;
            readonly EventHandler _callbackOnFinish;
            private readonly int _priority;

            public AnimationInfo(IAnimation animation, int priority, EventHandler callbackOnFinish)
            {
                if (animation == null)
                {
                    throw new ArgumentNullException("animation");
                }

                _animation = animation;
                _priority = priority;
                _callbackOnFinish = callbackOnFinish;
            }

            public IAnimation Animation
            {
                get { return _animation; }
            }

            public int Priority
            {
                get { return _priority; }
            }

            public void InvokeFinishedCallback()
            {
                if (_callbackOnFinish != null)
                {
                    _callbackOnFinish(null, EventArgs.Empty);
                }
            }
        }
    }
}
