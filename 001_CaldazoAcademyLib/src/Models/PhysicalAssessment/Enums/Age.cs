/*
 * Age ranges from 10 to 70 years in ten-year steps. The values run 1, 2, 3, 4, 6, 8, so from
 * Age5160 on a value no longer equals its position. No member is zero.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    public enum Age
    {
        [Description("10-20 anos")]
        Age1020 = 1,
        [Description("21-30 anos")]
        Age2130 = 2,
        [Description("31-40 anos")]
        Age3140 = 3,
        [Description("41-50 anos")]
        Age4150 = 4,
        [Description("51-60 anos")]
        Age5160 = 6,
        [Description("61-70 anos")]
        Age6170 = 8
    }
}
