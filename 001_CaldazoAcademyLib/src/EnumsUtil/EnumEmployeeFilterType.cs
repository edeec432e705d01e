using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumEmployeeFilterType
    {
        /// <summary>
        /// Zero selects the responsible employee, the default filter.
        /// </summary>
        [Description("Responsável")]
        Responsable = 0,
        [Description("Promotor")]
        Promotor = 1
    }
}
