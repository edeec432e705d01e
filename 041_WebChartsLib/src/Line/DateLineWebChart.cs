/*
 * Line chart whose X labels can show months. In MonthsInScale, tick values 1 to 12 become
 * Portuguese month names. In MonthsAndYearInScale, AddItem packs a "year/month" X string into one
 * month count, and GetFinalXValue turns that count back into a "MM/year" label. DaysInScale, and
 * any value no case matches, keeps the numeric label.
 */
using System;

namespace WebChartsLib.Line
{
    public class DateLineWebChart : LineWebChart
    {
        public enum EnumGraphDateType
        {
            DaysInScale,
            MonthsInScale,
            MonthsAndYearInScale,
        }

        public EnumGraphDateType GraphDateType
        {
            get;
            set;
        }

        protected override string GetFinalXValue(string toString)
        {
            switch (this.GraphDateType)
            {
                case EnumGraphDateType.MonthsInScale:
                    switch (toString)
                    {
                        case "1":
                            return "Janeiro";
                        case "2":
                            return "Fevereiro";
                        case "3":
                            return "Março";
                        case "4":
                            return "Abril";
                        case "5":
                            return "Maio";
                        case "6":
                            return "Junho";
                        case "7":
                            return "Julho";
                        case "8":
                            return "Agosto";
                        case "9":
                            return "Setembro";
                        case "10":
                            return "Outubro";
                        case "11":
                            return "Novembro";
                        case "12":
                            return "Dezembro";
                    }
                    break;
                case EnumGraphDateType.MonthsAndYearInScale:
                      {
                          var m = Convert.ToInt64(toString);
                          // Labels only multiples of a divisor, to keep about 12 labels across the
                          // X range. The divisor is the range over 12 plus 0.9, truncated, with a
                          // minimum of 1; e.g. a range of 36 gives 3.9, so 3.
                          int divisor = (int)(((this.MaxLimitX - this.MinLimitX) / 12) + 0.9);
                          if (divisor < 1)
                              divisor = 1;

                          if ((m % divisor) == 0)
                          {

                              // Undoes the packing done in AddItem: 62 gives year 62 / 12 = 5 and
                              // month 62 % 12 + 1 = 3, labeled "03/5".
                              int year = (int)(m / 12);
                              int month = (int)(m % 12) + 1;
                              return month.ToString("D2") + "/" + year;
                          }
                          return String.Empty;
                      }
            }
            return toString;
        }

        public void AddItem(string legend, object valueX, object valueY)
        {
            if (this.GraphDateType == EnumGraphDateType.MonthsAndYearInScale)
            {
                // Expects "year/month" with numeric parts. The month count is year*12 + month - 1,
                // so "5/3" becomes 62 and consecutive months stay one unit apart on the X axis.
                var vComp = valueX.ToString().Split('/');
                long numx = Convert.ToInt64(vComp[0]);
                long numy = Convert.ToInt64(vComp[1]);
                var m = (numx * 12) + numy - 1L;
                Items.Add(new Line.LineItem(legend, Convert.ToDouble(m), Convert.ToDouble(valueY)));
            }
            else
            {
                Items.Add(new Line.LineItem(legend, Convert.ToDouble(valueX), Convert.ToDouble(valueY)));
            }
        }

    }
}
