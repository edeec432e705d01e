namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Which program the library runs in: the desktop program (Desktop, the default), the
    /// application server (Server), or the equipment container's roles (Admin, Daemon,
    /// Inspector), which decide who drives the devices.
    /// </summary>
    public enum EnumApplicationType
    {
        Desktop,
        Server,
        Admin,
        Daemon,
        Inspector
    }
}
