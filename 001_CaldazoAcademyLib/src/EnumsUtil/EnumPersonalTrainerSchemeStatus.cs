using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonalTrainerSchemeStatus
    {
        /// <summary>
        /// Somente quando o plano estiver ativo, senão será uma das opções abaixo.
        /// <para>Não pode ser alterado pelo operador, pois o estado de disabled é quando o plano é Removido fisicamente</para>
        /// </summary>
        [Description("Ativo")]
        Enabled = 0,
        [Description("Trancado")]
        Locked = 10,
        [Description("Cancelado")]
        Canceled = 11
    }
}
