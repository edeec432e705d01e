namespace Caldazo.Mir.Client.Lib
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Caldazo.Mir.Shared.Lib;
    using Caldazo.Mir.Shared.Lib.Extensions;
    using Caldazo.Mir.Shared.Lib.Net;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages;

    /// <summary>
    /// A peer on the Mir relay. Connect opens the channel to the relay and registers the peer under
    /// its name; OnConnect is raised when the relay accepts it. A named peer (e.g. "42.server") can
    /// then be reached by others: Connections.Create("mir://42.server/127.0.0.1:3050") opens a local
    /// port whose connections are tunnelled to 127.0.0.1:3050 as seen from that peer.
    /// The relay address is the host given to Connect, unless the application settings
    /// (appSettings) hold MirServerAddress; MirPort changes the port (default Defaults.MirPort).
    /// </summary>
    public class MirPeer : IDisposable
    {
        private readonly string _name;
        private readonly SocketsPool _socketsPool = new SocketsPool();
        private ClientChannel _channel;
        private Thread _thread;
        private bool _isDisposed;

        public MirPeer(string name)
        {
            _name = name ?? string.Empty;
        }

        public event EventHandler OnConnect;

        public event EventHandler OnDisconnected;

        public string Name
        {
            get { return _name; }
        }

        public ConnectionsManager Connections
        {
            get { return _channel.Connections; }
        }

        public void Connect(string host)
        {
            var address = ConfigurationManager.AppSettings["MirServerAddress"] ?? host;
            var port = int.Parse(ConfigurationManager.AppSettings["MirPort"] ?? Defaults.MirPort.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            var ipAddress = Dns.GetHostAddresses(address).First(a => a.AddressFamily == AddressFamily.InterNetwork);

            var channel = new ClientChannel(this, _socketsPool);
            try
            {
                channel.Connect(ipAddress, port);
            }
            catch
            {
                channel.Dispose();
                throw;
            }

            channel.OnDispose += (sender, args) => OnDisconnected.InvokeIfNotNull(this, EventArgs.Empty);
            _channel = channel;
            StartProcessing();

            channel.EnqueueMessageWithResponse<RegisterMessage.Response>(new RegisterMessage { PeerName = _name },
                response => OnConnect.InvokeIfNotNull(this, EventArgs.Empty),
                exception => Trace.WriteLine(string.Format("{0}> Falha ao registrar no Mir: {1}", DateTime.Now.Ticks, exception.Message)));
        }

        /// <summary>
        /// Asks the relay whether a peer is registered under the given name. Waits for the answer;
        /// a failed or timed-out request throws.
        /// </summary>
        public bool IsOtherPeerConnected(string name)
        {
            var isConnected = false;
            Exception error = null;
            using (var answered = new ManualResetEvent(false))
            {
                _channel.EnqueueMessageWithResponse<IsPeerConnectedMessage.Response>(new IsPeerConnectedMessage { PeerName = name },
                    response => { isConnected = response.IsConnected; answered.Set(); },
                    exception => { error = exception; answered.Set(); });
                answered.WaitOne();
            }

            if (error != null) throw error;
            return isConnected;
        }

        private void StartProcessing()
        {
            if (_thread != null) return;

            _thread = new Thread(() =>
            {
                while (!_isDisposed)
                    _socketsPool.Process();
            });
            _thread.IsBackground = true;
            _thread.Name = "MirPeer " + _name;
            _thread.Start();
        }

        public void Dispose()
        {
            if (_isDisposed) return;

            if (_channel != null) _channel.Dispose();
            _isDisposed = true;
            if (_thread != null && _thread != Thread.CurrentThread) _thread.Join(1000);
        }
    }
}
