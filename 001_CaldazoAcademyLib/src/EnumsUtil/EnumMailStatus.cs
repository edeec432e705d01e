using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos do Status do Mail.
    /// </summary>
    public enum EnumMailStatus
    {
        /// <summary>
        /// Zero is waiting, so a new record defaults to unsent. Sent and aborted end the send.
        /// </summary>
        [Description("Aguardando")]
        Waiting = 0,
        [Description("Enviado")]
        Sended = 1,
        [Description("Abortado")]
        Aborted = 2
    }
}
