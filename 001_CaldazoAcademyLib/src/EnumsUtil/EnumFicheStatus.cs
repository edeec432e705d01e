using System.ComponentModel;


namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Gaps between values keep an ascending order from expired to current to scheduled.
    /// </summary>
    public enum EnumFicheStatus
    {
        [Description("Expirada")]
        Expired = 0,
        [Description("Vigente")]
        Current = 10,
        [Description("Vigente")]
        Active = Current,
        [Description("Programada")]
        Next = 100,

        // Names the body-building screens give the same statuses: a sheet awaiting release (no
        // start date yet) and an available, current one.
        [Description("Programada")]
        Banco = Next,
        [Description("Programada")]
        Customizado = Next,
        [Description("Programada")]
        Encerrado = Next,
        [Description("Programada")]
        Wait = Next,
        [Description("Programada")]
        AGUARDANDO_LIBERACAO = Next,
        [Description("Vigente")]
        Disponivel = Current,
        [Description("Vigente")]
        Normal = Current
    }
}
