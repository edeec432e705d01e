/*
 * Holds the data a pupil schedule is drawn from: the pupil's id, an optional date, and the class
 * list whose order sets each class's row in list view.
 */
using Caldazo.Academy.Lib.DataObjects;
using System;
using System.Collections.Generic;
using IT = Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Controls
{
    public class PupilScheduleDataModel
    {
        private List<PupilClassEx> _pupilClasses;
        private long _pupilId;
        private DateTime? _dayOfTheWeek;

        public List<PupilClassEx> PupilClasses { get => _pupilClasses; set => _pupilClasses = value; }
        public long PupilId { get => _pupilId; set => _pupilId = value; }
        public DateTime? DayOfTheWeek { get => _dayOfTheWeek; set => _dayOfTheWeek = value; }
    }
}
