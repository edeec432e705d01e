using System;
using System.Globalization;

namespace ControlsLib.Date
{
    /// <summary>
    /// Date and time helpers of the screens: timetables typed as "hh:mm", month length, week day
    /// names (Sunday = 0, as System.DayOfWeek) and age in years.
    /// </summary>
    public static class DateTimeUtil
    {
        private static readonly string[] _dayNames =
            {
                "Domingo", "Segunda-Feira", "Terça-Feira", "Quarta-Feira", "Quinta-Feira", "Sexta-Feira", "Sábado"
            };

        /// <summary>"14:30" (or "14:30:00") gives 14h30; text that is no time of day gives zero.</summary>
        public static TimeSpan ConvertToTimeSpan(string text)
        {
            TimeSpan result;
            if (text != null && TimeSpan.TryParse(text.Trim(), CultureInfo.InvariantCulture, out result))
                return result;
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Formats a time of day with a TimeSpan format (@"hh\:mm") or, where that is no TimeSpan
        /// format, with a DateTime format ("HH:mm").
        /// </summary>
        public static string TimeSpanToString(TimeSpan time, string format)
        {
            try
            {
                return time.ToString(format, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return DateTime.MinValue.Add(time).ToString(format, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Number of days of the month of date.</summary>
        public static int GetMonthDays(this DateTime date)
        {
            return DateTime.DaysInMonth(date.Year, date.Month);
        }

        /// <summary>0 gives "Domingo" … 6 gives "Sábado"; another number gives "".</summary>
        public static string ReplaceNumberToDayOfWeek(int day)
        {
            return day >= 0 && day < _dayNames.Length ? _dayNames[day] : string.Empty;
        }

        /// <summary>Full years from birthDate to today.</summary>
        public static int CalcAge(DateTime birthDate)
        {
            DateTime today = DateTime.Today;
            int age = today.Year - birthDate.Year;
            if (birthDate.Date > today.AddYears(-age))
                age--;
            return age;
        }
    }
}
