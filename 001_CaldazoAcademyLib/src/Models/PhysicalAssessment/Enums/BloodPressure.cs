/*
 * Blood pressure bands named by their upper limit in mmHg, from 100 up to 200 or more in steps of
 * 20. The values run 1, 2, 3, 4, 6, 8, so after Superior160 a value is not the band's position. No
 * member is zero.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    public enum BloodPressure
    {
        [Description("Limite superior de 100 mmHg")]
        Superior100 = 1,
        [Description("Limite superior de 120 mmHg")]
        Superior120 = 2,
        [Description("Limite superior de 140 mmHg")]
        Superior140 = 3,
        [Description("Limite superior de 160 mmHg")]
        Superior160 = 4,
        [Description("Limite superior de 180 mmHg")]
        Superior180 = 6,
        [Description("Limite superior de 200 mmHg ou mais")]
        Superior200OrMore = 8
    }
}
