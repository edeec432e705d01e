/*
 * Two layouts for the pupil schedule view. HalfRowDisplay is zero, so it is the default.
 */
namespace Caldazo.Academy.Lib.Controls
{
    public enum PupilScheduleViewModes
    {
        HalfRowDisplay = 0,
        FullRowDisplay = 1
    }
}
