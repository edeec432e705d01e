/*
 * Which view a physical assessment picture shows: front, side or rear, numbered 0 to 2.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPhysicalAssessmentPictureType
    {
        [Description("Anterior")]
        Front = 0,
        [Description("Lateral")]
        Side = 1,
        [Description("Posterior")]
        Rear = 2
    }
}
