/*
 * Answers the readiness check by reading DatabaseReady from the shared AllThingsManager singleton
 * instance.
 */
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Remote
{
    public class RemoteDatabase : IRemoteDatabase
    {
        public bool IsDatabaseReady()
        {
            return SingletonPattern<AllThingsManager>.Instance.DatabaseReady;
        }
    }
}
