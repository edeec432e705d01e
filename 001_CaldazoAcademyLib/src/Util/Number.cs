using System;


namespace Caldazo.Academy.Lib.Util
{
    public class Number
    {
        /// <summary>
        /// Rounds to the nearest whole number, with exactly .5 and below going down; for example
        /// 2.5 gives 2.99 and then 2. DBNull gives 0.
        /// </summary>
        public static float Round(object objValue)
        {
            if (objValue == DBNull.Value)
                return 0;

            float a = Convert.ToSingle(objValue) + (float)0.49;

            return (float)Convert.ToInt64(Math.Floor(a));
        }
    }
}
