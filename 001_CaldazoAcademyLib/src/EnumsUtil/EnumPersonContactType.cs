/*
 * Channel of a contact: telephone, email, cell message, an in-person visit, or Others at 100. No
 * member has a value from 4 to 99.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonContactType
    {
        [Description("Telefone")]
        Telephone = 0,
        [Description("Email")]
        Email = 1,
        [Description("Mensagem de Celular")]
        CellMessage = 2,
        [Description("Visita na academia")]
        Personally = 3,
        [Description("Outros")]
        Others = 100
    }
}
