/*
 * Action for a credit card realignment. Unlike EnumTableChangeOperation, Delete is 0 and Insert is
 * 2, so the two enums must not be cast into each other.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumTypeOfCreditCardRealignment
    {
        [Description("Delete")]
        Delete = 0,
        [Description("Update")]
        Update = 1,
        [Description("Insert")]
        Insert = 2
    }
}
