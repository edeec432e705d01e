using System;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Age between a birth date and a date (today when none is given) in whole years, months and
    /// days, as a person counts it (a birthday not yet reached this year does not count).
    /// </summary>
    public class AgeUtil
    {
        public AgeUtil(DateTime birthDate)
            : this(birthDate, DateTime.Today)
        {
        }

        public AgeUtil(DateTime birthDate, DateTime date)
        {
            if (date.Date < birthDate.Date)
                throw new ArgumentException("A data de nascimento é posterior à data informada.", "birthDate");

            int months = (date.Year - birthDate.Year) * 12 + date.Month - birthDate.Month;
            if (date.Day < birthDate.Day)
                months--;
            Years = months / 12;
            Months = months % 12;
            Days = (date.Date - birthDate.Date.AddMonths(months)).Days;
        }

        public int Years { get; private set; }

        public int Months { get; private set; }

        public int Days { get; private set; }
    }
}
