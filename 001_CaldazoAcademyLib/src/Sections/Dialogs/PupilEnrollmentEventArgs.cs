/*
 * Event data for a pupil enrollment change: a PupilClassId, which of the four Operations was
 * performed, and an AttachedDay, all freely settable.
 */
using System;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class PupilEnrollmentEventArgs : EventArgs
    {
        private DateTime _attachedDay;
        public long PupilClassId { get; set; }
        public Operations Operation { get; set; }
        /// <summary>
        /// AttachedDay only stores and returns its backing field, with no checks.
        /// </summary>
        public DateTime AttachedDay
        {
            get
            {
                return _attachedDay;
            }
            set
            {
                _attachedDay = value;
            }
        }

        public enum Operations
        {
            Enrollment,
            Disenrollment,
            ScheduleExtraClass,
            UnscheduleExtraClass
        }
    }
}
