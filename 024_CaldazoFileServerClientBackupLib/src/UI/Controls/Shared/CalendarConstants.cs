/*
 * Portuguese display names for the calendar, each array indexed from zero.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "")]
    public class CalendarConstants
    {
        /// <summary>
        /// Ordered from Sunday at index 0, matching DayOfWeek's integer values, which
        /// HeaderRenderer relies on when it indexes by (int)DayOfWeek.
        /// </summary>
        public static readonly string[] WEEK_DAY_NAMES = new string[]
        {
            "DOM"
            , "SEG"
            , "TER"
            , "QUA"
            , "QUI"
            , "SEX"
            , "SÁB"
        };

        public static readonly string[] WEEK_DAY_COMPLETE_NAMES = new string[]
        {
            "Domingo"
            ,"Segunda"
            ,"Terça-Feira"
            ,"Quarta-Feira"
            ,"Quinta-Feira"
            ,"Sexta-Feira"
            ,"Sábado"
        };
        
        /// <summary>
        /// Index 0 is the first month, so a 1-based month number such as the presenter's Month
        /// needs 1 subtracted: Month 12 maps to index 11.
        /// </summary>
        public static readonly string[] MONTH_NAMES = new string[]
        {
            "Janeiro"
            ,"Fevereiro"
            ,"Março"
            ,"Abril"
            ,"Maio"
            ,"Junho"
            ,"Julho"
            ,"Agosto"
            ,"Setembro"
            ,"Outubro"
            ,"Novembro"
            ,"Dezembro"
        };
    }
}
