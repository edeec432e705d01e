using Caldazo.Academy.Lib.NotifyIconTypes;

namespace Caldazo.Academy.Lib.NotifyIconItemTypes
{
    /// <summary>
    /// Ícone do quick sell na tray.
    /// </summary>
    public class NotifyIconItemQuickSell : NotifyIconItemType
    {
    }
}
