/*
 * Base for idle tasks that adds IsServer, which asks AllThingsManager on every read (passing
 * false) whether this machine is the database server; derived classes supply DoProcess.
 */
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using AllThingsManagerSingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.AllThingsManager>;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public abstract class IdleProcessBase : IIdleProcess
    {
        protected bool IsServer
        {
            get
            {
                bool isServer = AllThingsManagerSingleton.Instance.IsDatabaseServer(false);
                return isServer;
            }
        }

        public abstract void DoProcess();
    }
}
