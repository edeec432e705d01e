/*
 * Event arguments carrying the pupil class display an event concerns; the constructor sets it, and
 * the property can replace it later.
 */
using System;

namespace Caldazo.Academy.Lib.Controls
{
    public class PupilScheduleEventArgs : EventArgs
    {
        private PupilClassDisplay _classDisplay;

        public PupilClassDisplay ClassDisplay { get => _classDisplay; set => _classDisplay = value; }

        public PupilScheduleEventArgs(PupilClassDisplay classDisplay)
        {
            _classDisplay = classDisplay;
        }
    }
}
