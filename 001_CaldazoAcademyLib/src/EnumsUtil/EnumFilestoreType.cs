/*
 * Kinds of stored file. Atachment is 20, so the values are not consecutive.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumFilestoreType
    {
        [Description("Imagem")]
        Image = 0,
        [Description("Anexo Descartável")]
        Atachment = 20
    }
}
