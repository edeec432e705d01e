using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumEmployeeFilterType
    {
        /// <summary>
        /// No employee filter: the sales dashboard's default (the employee who took the payment).
        /// </summary>
        [Description("Nenhum")]
        None = -1,
        /// <summary>
        /// Zero selects the responsible employee, the default filter.
        /// </summary>
        [Description("Responsável")]
        Responsable = 0,
        [Description("Promotor")]
        Promotor = 1,
        [Description("Professor")]
        Professor = 2,
        [Description("Outros")]
        Others = 3
    }
}
