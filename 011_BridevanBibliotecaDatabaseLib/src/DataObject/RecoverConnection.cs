using System;
using System.IO;
using System.Net.Sockets;
using FirebirdSql.Data.FirebirdClient;

namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
    /// <summary>
    /// Decides whether a failed database operation is retried. Only a lost connection is
    /// recovered, and only while RetryOn is set: the invisible ConnectionMessageHandle form then
    /// clears the pool and reopens the connection up to RetryMax times. Any other error returns
    /// false, so DataObject reports it.
    /// </summary>
    public class RecoverConnection
    {
        private static readonly RecoverConnection TheInstance = new RecoverConnection();
        private readonly object _syncRoot = new object();
        private ConnectionMessageHandle _handle;
        private bool _terminated;

        private RecoverConnection()
        {
            RetryMax = 100;
        }

        public static RecoverConnection Instance
        {
            get { return TheInstance; }
        }

        /// <summary>
        /// The database server's address and port, as the connection string names them.
        /// </summary>
        public static string IpAddress { get; set; }
        public static int Port { get; set; }

        public int RetryMax { get; set; }
        public bool RetryOn { get; set; }

        public bool TryRecover(Exception e)
        {
            if (!RetryOn || _terminated || !IsConnectionLost(e))
                return false;

            lock (_syncRoot)
            {
                using (ConnectionMessageHandle handle = new ConnectionMessageHandle())
                {
                    _handle = handle;
                    handle.ShowDialog();
                    _handle = null;
                    return handle.Connected && !_terminated;
                }
            }
        }

        /// <summary>
        /// Stops a running recovery and any later one.
        /// </summary>
        public void Terminate()
        {
            _terminated = true;
            RetryOn = false;

            ConnectionMessageHandle handle = _handle;
            if (handle != null)
                handle.IsRunning = false;
        }

        private static bool IsConnectionLost(Exception e)
        {
            for (; e != null; e = e.InnerException)
            {
                if (e is SocketException || e is IOException)
                    return true;

                FbException fbException = e as FbException;
                if (fbException != null)
                {
                    switch (fbException.ErrorCode)
                    {
                        case 335544721: // isc_network_error
                        case 335544726: // isc_net_read_err
                        case 335544727: // isc_net_write_err
                        case 335544741: // isc_lost_db_connection
                        case 335544856: // isc_att_shutdown
                            return true;
                    }
                }
            }

            return false;
        }
    }
}
