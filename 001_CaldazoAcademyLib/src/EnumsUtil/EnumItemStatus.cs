/*
 * Change state of an item: Original, Changed or Removed. Original is zero and is the default.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumItemStatus
    {
        [Description("Original")]
        Original = 0,
        [Description("Alterado")]
        Changed = 1,
        [Description("Excluido")]
        Removed = 2
    }
}
