/*
 * Operation behind a table change: inserting, updating or deleting, numbered 0 to 2.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumTableChangeOperation
    {
        [Description("Inserir")]
        Inserting = 0,
        [Description("Atualizar")]
        Updating = 1,
        [Description("Deletar")]
        Deleting = 2
    }
}
