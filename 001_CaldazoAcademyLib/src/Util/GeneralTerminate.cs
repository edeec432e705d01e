using TalnoZa.Dispose;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Ends the program's background work: every object registered in IntelliDispose (idle
    /// processes, managers, devices) is terminated in its priority order.
    /// </summary>
    public static class GeneralTerminate
    {
        public static void TerminateAll()
        {
            SingletonPattern<IntelliDispose>.Instance.Terminate();
        }
    }
}
