/*
 * Lengths for a fiche, where each value is its day count: the week number times seven. For
 * example, Weeks3 is 21 and Weeks12 is 84. Casting to int gives the days directly. NotInformed is
 * zero days and is the default. Only whole weeks from one to twelve exist.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumFicheDays
    {
        [Description("Não informado")]
        NotInformed = 0,
        [Description("1 Semana")]
        Week1 = 7,
        [Description("2 Semanas")]
        Weeks2 = 14,
        [Description("3 Semanas")]
        Weeks3 = 21,
        [Description("4 Semanas")]
        Weeks4 = 28,
        [Description("5 Semanas")]
        Weeks5 = 35,
        [Description("6 Semanas")]
        Weeks6 = 42,
        [Description("7 Semanas")]
        Weeks7 = 49,
        [Description("8 Semanas")]
        Weeks8 = 56,
        [Description("9 Semanas")]
        Weeks9 = 63,
        [Description("10 Semanas")]
        Weeks10 = 70,
        [Description("11 Semanas")]
        Weeks11 = 77,
        [Description("12 Semanas")]
        Weeks12 = 84
    }
}
