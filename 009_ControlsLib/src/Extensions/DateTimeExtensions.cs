/*
 * Extension methods on DateTime. One checks whether the time of day lies within an inclusive
 * range. One returns the Portuguese weekday name in parentheses, looked up from a static
 * dictionary. One builds a Portuguese "time ago" phrase measured against the local clock.
 */
using System;
using System.Collections.Generic;

namespace ControlsLib.Extensions
{
    public static class DateTimeExtensions
    {
        public static bool IsTimeBetween
            (this DateTime dateTime, TimeSpan start, TimeSpan end)
        {
            // Both bounds are inclusive; when start is later than end (a range crossing midnight)
            // the method always returns false.
            if (dateTime.TimeOfDay < start)
            {
                return false;
            }

            if (dateTime.TimeOfDay > end)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For example, a Monday gives "(Segunda-Feira)".
        /// </summary>
        public static string ToWeekDayText(this DateTime dateTime)
            => $"({_WEEKDAY_TEXTS[dateTime.DayOfWeek]})";

        public static string InterpretFromNowText(this DateTime dateTime) {
            // Local now minus the value, so a future value gives a negative difference.
            var diff = DateTime.Now - dateTime;

            var timeSpan = 0;
            var text = "";

            // Picks the largest unit whose truncated count is at least one, so a difference of 90
            // minutes gives 1 hour, "1 hora atrás".
            if ((int) diff.TotalDays > 0) {
                timeSpan = (int) diff.TotalDays;
                text = "dias";
            } else if ((int) diff.TotalHours > 0) {
                timeSpan = (int) diff.TotalHours;
                text = "horas";
            } else if ((int) diff.TotalMinutes > 0) {
                timeSpan = (int) diff.TotalMinutes;
                text = "minutos";
            } else if ((int) diff.TotalSeconds > 0) {
                timeSpan = (int) diff.TotalSeconds;
                text = "segundos";
            }

            // Reached when the difference is under one second or negative, so future values also
            // give "Agora".
            if (timeSpan == 0) {
                return "Agora";
            }

            // A count of one turns the plural unit into its singular form by trimming 's'.
            if (timeSpan == 1) {
                text = text.Trim('s');
            }

            return $"{timeSpan} {text} atrás";
        }

        private static readonly Dictionary<DayOfWeek, string> _WEEKDAY_TEXTS = new Dictionary<DayOfWeek, string>
        {
            { DayOfWeek.Sunday, "Domingo" },
            { DayOfWeek.Monday, "Segunda-Feira" },
            { DayOfWeek.Tuesday, "Terça-Feira" },
            { DayOfWeek.Wednesday, "Quarta-Feira" },
            { DayOfWeek.Thursday, "Quinta-Feira" },
            { DayOfWeek.Friday, "Sexta-Feira" },
            { DayOfWeek.Saturday, "Sábado" }
        };
    }
}
