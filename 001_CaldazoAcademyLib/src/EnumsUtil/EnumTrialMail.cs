using System.ComponentModel;


namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os tipos de Email de Visita.
    /// </summary>
    public enum EnumTrialMail
    {
        /// <summary>
        /// Labels are English, not Portuguese. Zero is the first mark of a visit.
        /// </summary>
        [Description("Marked")]
        Marked = 0,
        [Description("Remarked")]
        Remarked = 1,
        [Description("Dismissed")]
        Dismissed = 2
    }
}
