using Bridevan.Biblioteca.DatabaseLib.Util;

namespace System
{
    /// <summary>
    /// Conversions of database and screen values (DBNull, null, text, numbers) written as calls on
    /// the value, e.g. row["ID"].ToInt64(); each one is DataConvert's conversion, with its
    /// default when the value is empty or does not convert.
    /// </summary>
    public static class ObjectConvertExtensions
    {
        public static long ToInt64(this object value, long defaultValue = 0)
        {
            return DataConvert.ToInt64(value, defaultValue);
        }

        public static int ToInt32(this object value, int defaultValue = 0)
        {
            return DataConvert.ToInt32(value, defaultValue);
        }

        public static short ToInt16(this object value, short defaultValue = 0)
        {
            return DataConvert.ToInt16(value, defaultValue);
        }

        public static bool ToBoolean(this object value, bool defaultValue = false)
        {
            return DataConvert.ToBoolean(value, defaultValue);
        }

        public static decimal ToDecimal(this object value, decimal defaultValue = 0, int round = int.MaxValue)
        {
            return DataConvert.ToDecimal(value, defaultValue, round);
        }

        public static double ToDouble(this object value, double defaultValue = 0)
        {
            return DataConvert.ToDouble(value, defaultValue);
        }

        public static DateTime ToDateTime(this object value)
        {
            return DataConvert.ToDateTime(value);
        }

        public static DateTime ToDateTime(this object value, DateTime defaultValue)
        {
            return DataConvert.ToDateTime(value, defaultValue);
        }

        /// <summary>The value as text; defaultValue when it is null or DBNull.</summary>
        public static string ToString(this object value, string defaultValue)
        {
            return DataConvert.ToString(value, defaultValue);
        }
    }
}
