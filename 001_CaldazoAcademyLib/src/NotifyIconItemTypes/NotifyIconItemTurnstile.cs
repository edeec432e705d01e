using Caldazo.Academy.Lib.NotifyIconTypes;

namespace Caldazo.Academy.Lib.NotifyIconItemTypes
{
    /// <summary>
    /// Ícone do controle de acesso na tray.
    /// </summary>
    public class NotifyIconItemTurnstile : NotifyIconItemType
    {
    }
}
