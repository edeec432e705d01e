// Stand-in for the Time Period library (namespace Itenso.TimePeriod), because no NuGet source
// here serves it. Only what 001's SchemeUtil.GetRecessIntervals calls: time ranges, a collection
// of them and the gap calculator, which returns the parts of a limit range that none of the
// periods cover (a gap runs from the end of one period to the start of the next).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Itenso.TimePeriod
{
    public interface ITimePeriod
    {
        DateTime Start { get; }
        DateTime End { get; }
    }

    public interface ITimePeriodCollection : IList<ITimePeriod>
    {
    }

    public class TimeRange : ITimePeriod
    {
        public TimeRange(DateTime start, DateTime end)
        {
            Start = start <= end ? start : end;
            End = start <= end ? end : start;
        }

        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }

        public TimeSpan Duration
        {
            get { return End - Start; }
        }
    }

    public class TimeInterval : TimeRange
    {
        public TimeInterval(DateTime start, DateTime end)
            : base(start, end)
        {
        }
    }

    /// <summary>A range of calendar time (here with no calendar offsets).</summary>
    public class CalendarTimeRange : TimeRange
    {
        public CalendarTimeRange(DateTime start, DateTime end)
            : base(start, end)
        {
        }
    }

    public class TimePeriodCollection : List<ITimePeriod>, ITimePeriodCollection
    {
    }

    /// <summary>The calendar a gap calculation runs in (no offsets here).</summary>
    public class TimeCalendar
    {
    }

    public class TimeGapCalculator<T> where T : ITimePeriod
    {
        public TimeGapCalculator()
            : this(new TimeCalendar())
        {
        }

        public TimeGapCalculator(TimeCalendar calendar)
        {
            Calendar = calendar;
        }

        public TimeCalendar Calendar { get; private set; }

        /// <summary>
        /// The parts of limits that no period covers, in time order; periods reaching outside
        /// limits count only inside it, and overlapping or touching periods count as one.
        /// </summary>
        public ITimePeriodCollection GetGaps(IEnumerable<ITimePeriod> periods, ITimePeriod limits)
        {
            var gaps = new TimePeriodCollection();
            DateTime cursor = limits.Start;
            foreach (ITimePeriod period in periods.Where(p => p.End > limits.Start && p.Start < limits.End)
                                                  .OrderBy(p => p.Start))
            {
                if (period.Start > cursor)
                    gaps.Add(new TimeInterval(cursor, period.Start));
                if (period.End > cursor)
                    cursor = period.End;
            }
            if (cursor < limits.End)
                gaps.Add(new TimeInterval(cursor, limits.End));
            return gaps;
        }
    }
}
