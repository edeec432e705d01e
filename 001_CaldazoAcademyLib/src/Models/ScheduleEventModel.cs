using System;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.Lib.Models
{
    /// <summary>
    /// One SCHEDULE_EVENT as the schedule calendar shows and edits it; Status tells
    /// ScheduleEvent.Commit whether to save or delete it.
    /// </summary>
    public class ScheduleEventModel
    {
        public long ScheduleEventId { get; set; }
        public long EmployeeId { get; set; }
        public long PersonId { get; set; }
        public string PersonName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public EnumPriority Priority { get; set; }
        public EnumSchedulingReason SchedulingReason { get; set; }
        public string Comments { get; set; }
        public EnumItemStatus Status { get; set; }
    }
}
