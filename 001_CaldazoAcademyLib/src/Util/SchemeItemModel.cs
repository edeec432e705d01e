/*
 * Plain data holder pairing a scheme item id with optional pupil, activity, teacher employee and
 * pupil class ids.
 */
namespace Caldazo.Academy.Lib.Util
{
    public class SchemeItemModel
    {
        public long SchemeItemId { get; set; }

        public long? PupilId { get; set; }

        public long? ActivityId { get; set; }

        public long? TeacherEmployeeId { get; set; }

        public long? PupilClassId { get; set; }
    }
}
