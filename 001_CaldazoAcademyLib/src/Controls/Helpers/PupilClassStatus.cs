/*
 * Four states a pupil can hold toward a class, implicitly numbered 0 to 3. Available is zero, so
 * it is the default.
 */
namespace Caldazo.Academy.Lib.Controls.Helpers
{

    public enum PupilClassStatus
    {
        Available, Unavailable, ExtraClass, Enrolled
    }

}
