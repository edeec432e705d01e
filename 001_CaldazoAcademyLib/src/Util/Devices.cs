using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Where the screens reach the equipment layer: Manager is set by the equipment module's
    /// AllDevicesManager when it starts, and stays null on a machine without it.
    /// </summary>
    public class Devices : SingletonPattern<Devices>
    {
        public delegate void DelegateTicketUpdated(long ticketId);

        public delegate void DelegatePersonUpdated(long personId);

        public delegate void DelegateResultCommand(string identifier, bool success, string message, int command);

        public IAllDevicesManager Manager { get; set; }
    }
}
