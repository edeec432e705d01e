using System.Collections.Generic;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
    /// <summary>
    /// A connection borrowed from the pool of the default factory. GetFreeConnection hands out an
    /// open connection; Free gives it back, Remove drops a broken one. With PoolingActive off every
    /// borrow opens its own connection and Free closes it.
    /// </summary>
    public class IntelliConnection
    {
        private static readonly List<IntelliConnection> Pool = new List<IntelliConnection>();
        private static readonly object SyncRoot = new object();

        private readonly Factory _factory;
        private bool _inUse;

        private IntelliConnection(Factory factory, IDbConnection connection)
        {
            _factory = factory;
            Connection = connection;
        }

        public static bool PoolingActive { get; set; }

        public IDbConnection Connection { get; private set; }

        public static IntelliConnection GetFreeConnection()
        {
            Factory factory = FactoryManager.Instance.DefaultFactory;

            lock (SyncRoot)
            {
                if (PoolingActive)
                {
                    foreach (IntelliConnection pooled in Pool.ToArray())
                    {
                        if (pooled._inUse || pooled._factory != factory)
                            continue;

                        if (pooled.Connection.State == ConnectionState.Open)
                        {
                            pooled._inUse = true;
                            return pooled;
                        }

                        pooled.Remove();
                    }
                }
            }

            IDbConnection connection = factory.CreateNewConnection();
            connection.Open();

            IntelliConnection intelliConnection = new IntelliConnection(factory, connection) { _inUse = true };
            if (PoolingActive)
            {
                lock (SyncRoot)
                    Pool.Add(intelliConnection);
            }

            return intelliConnection;
        }

        /// <summary>
        /// Gives the connection back to the pool, or closes it when it is not pooled.
        /// </summary>
        public void Free()
        {
            lock (SyncRoot)
            {
                if (Pool.Contains(this))
                {
                    _inUse = false;
                    return;
                }
            }

            Connection.Dispose();
        }

        /// <summary>
        /// Takes a failed connection out of the pool and closes it.
        /// </summary>
        public void Remove()
        {
            lock (SyncRoot)
                Pool.Remove(this);

            try
            {
                Connection.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes every idle pooled connection and forgets the ones in use (they close when freed),
        /// then clears the provider's own pools.
        /// </summary>
        public static void ClearAllConnection()
        {
            lock (SyncRoot)
            {
                foreach (IntelliConnection pooled in Pool.ToArray())
                {
                    if (!pooled._inUse)
                        pooled.Remove();
                }

                Pool.Clear();
            }

            Factory factory = FactoryManager.Instance.DefaultFactory;
            if (factory != null)
                factory.ClearAllPools();
        }
    }
}
