namespace Caldazo.Academy.Lib.Util
{
    public static class MathUtil
    {
        /// <summary>dividend / divisor, or 0 when the divisor is 0 (e.g. a sale of value 0).</summary>
        public static decimal Div(decimal dividend, decimal divisor)
        {
            return divisor == 0 ? 0 : dividend / divisor;
        }
    }
}
