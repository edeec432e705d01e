/*
 * Tolerant converters for values read from the database. Most of them return a caller-given
 * default, instead of throwing, for null, DBNull, an empty string or a value that cannot be
 * converted. Verify is the shared check for null and empty input. Each converter then calls the
 * matching System.Convert method inside a try. ToTimeSpan has no try, so a string that
 * TimeSpan.Parse rejects throws.
 */
using System;

namespace Bridevan.Biblioteca.DatabaseLib.Util
{
    public class DataConvert
    {
        /// <summary>
        /// The outer catch is kept in addition to the inner one. Any failure still gives
        /// DateTime.MinValue, which CanUpdate treats as a very old date.
        /// </summary>
        public static DateTime ToDateTime(object value)
        {
            try
            {
                return ToDateTime(value, DateTime.MinValue);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        public static DateTime ToDateTime(object value, DateTime defaultValue)
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                return Convert.ToDateTime(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static string ToString(object value, string defaultValue = "")
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                return Convert.ToString(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The round parameter defaults to int.MaxValue, which means the value is not rounded.
        /// </summary>
        public static decimal ToDecimal(object value, decimal defaultValue = 0, int round = int.MaxValue)
        {
            try
            {
                if (value == null)
                {
                    return defaultValue;
                }

                if (!Verify(value))
                {
                    return defaultValue;
                }

                if (round == int.MaxValue)
                {
                    return Convert.ToDecimal(value);
                }
                else
                {
                    // Rounds by formatting with the "n" format and then parsing the text back,
                    // both in the current culture. Example: with round 2, 1234.5678 becomes
                    // "1,234.57" in an English culture and then 1234.57.
                    return Convert.ToDecimal(Convert.ToDecimal(value).ToString(string.Format("n{0}", round)));
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns false only for null, DBNull or the exact empty string. A string of only spaces
        /// passes this check, and then the conversion usually fails and gives the default.
        /// </summary>
        private static bool Verify(object value, bool isString = false)
        {
            try
            {
                if (value == DBNull.Value || value == null)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            if (!isString)
                if (value is string)
                {
                    if (value + string.Empty == string.Empty)
                    {
                        return false;
                    }
                }

            return true;
        }

        public static Int64 ToInt64(object value, Int64 defaultValue = 0)
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                return Convert.ToInt64(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static Int32 ToInt32(object value, Int32 defaultValue = 0)
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                // Convert.ToInt32 rounds fractional numbers to the nearest even integer: 3.7 gives
                // 4 and 2.5 gives 2. Values out of range throw OverflowException, so the default
                // is returned.
                return Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static bool ToBoolean(object value, bool defaultValue = false)
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                // Strings must read "True" or "False", in any case. Text such as "1" throws
                // FormatException, so the default comes back.
                return Convert.ToBoolean(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static Int16 ToInt16(object value, Int16 defaultValue = 0)
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                return Convert.ToInt16(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static TimeSpan ToTimeSpan(object value)
        {
            return ToTimeSpan(value, TimeSpan.Zero);
        }

        public static TimeSpan ToTimeSpan(object value, TimeSpan defaultValue)
        {
            if (!Verify(value))
            {
                return defaultValue;
            }

            // Parses ToString() of the value, for example "01:30:00" gives 90 minutes. A malformed
            // string throws here instead of returning defaultValue.
            return TimeSpan.Parse(value.ToString());
        }

        public static double ToDouble(object value, double defaultValue = 0)
        {
            try
            {
                if (!Verify(value))
                {
                    return defaultValue;
                }

                return Convert.ToDouble(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
