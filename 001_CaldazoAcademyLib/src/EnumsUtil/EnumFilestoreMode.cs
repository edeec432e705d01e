/*
 * Visibility of a stored file. Public is zero and is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumFilestoreMode
    {
        [Description("Público")]
        Public = 0,
        [Description("Provado")]
        Private = 1
    }
}
