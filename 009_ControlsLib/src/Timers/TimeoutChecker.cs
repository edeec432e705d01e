using System;

namespace ControlsLib.Timers
{
    /// <summary>
    /// Tells whether an interval has passed since the last reset. Created with startTimedOut true,
    /// the first check already reports the timeout, so a periodic job runs at once and then once
    /// per interval.
    /// </summary>
    public class TimeoutChecker
    {
        private DateTime _start;
        private bool _timedOut;

        public TimeoutChecker(TimeSpan timeoutInterval, bool startTimedOut)
        {
            TimeoutInterval = timeoutInterval;
            _start = DateTime.Now;
            _timedOut = startTimedOut;
        }

        public TimeSpan TimeoutInterval { get; set; }

        /// <summary>True when marked timed out or when the interval has passed since the last reset.</summary>
        public bool Check()
        {
            return _timedOut || DateTime.Now - _start >= TimeoutInterval;
        }

        /// <summary>Check; when it is timed out, the interval starts again.</summary>
        public bool CheckAndReset()
        {
            if (!Check())
                return false;
            Reset();
            return true;
        }

        public void Reset()
        {
            _start = DateTime.Now;
            _timedOut = false;
        }

        /// <summary>The next check reports the timeout at once.</summary>
        public void SetTimedout()
        {
            _timedOut = true;
        }
    }
}
