namespace Caldazo.Mir.Client.Lib
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using Caldazo.Mir.Shared.Lib.Extensions;
    using Caldazo.Mir.Shared.Lib.Net.Interfaces;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages;
    using Caldazo.Mir.Shared.Lib.Protocol.MirUrl;
    using Caldazo.Mir.Shared.Lib.Utils;

    /// <summary>
    /// A local listening port (ListenPort, on 127.0.0.1) for one mir url. Each connection accepted on
    /// it asks the relay for a link to the url's peer and end point, and becomes the Origin end of
    /// that link; when the relay refuses, the connection is closed.
    /// </summary>
    public class ListenerConnectionPeer : ISocketHandler, IDisposable
    {
        private readonly MirAddress _address;
        private readonly ClientChannel _clientChannel;
        private readonly ConnectionsManager _connectionsManager;
        private readonly Socket _socket;
        private readonly ISocketHandlerContainer _socketsContainer;
        private readonly ITransactionQueue _transactionQueue;
        private bool _isDisposed;

        public ListenerConnectionPeer(string url, ConnectionsManager connectionsManager, ClientChannel clientChannel, ITransactionQueue transactionQueue, ISocketHandlerContainer socketsContainer)
        {
            if (url == null) throw new ArgumentNullException("url");
            if (connectionsManager == null) throw new ArgumentNullException("connectionsManager");
            if (clientChannel == null) throw new ArgumentNullException("clientChannel");
            if (transactionQueue == null) throw new ArgumentNullException("transactionQueue");
            if (socketsContainer == null) throw new ArgumentNullException("socketsContainer");

            Url = url;
            // The url is parsed here, so a malformed one fails the constructor before any socket
            // is opened.
            _address = MirAddress.Parse(url);
            _connectionsManager = connectionsManager;
            _clientChannel = clientChannel;
            _transactionQueue = transactionQueue;
            _socketsContainer = socketsContainer;

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Port 0 lets the OS pick a free port, which is read back into ListenPort. The
            // listener is bound to loopback, so only local programs can connect.
            _socket.InitializeListener(IPAddress.Loopback, 0);
            ListenPort = ((IPEndPoint)_socket.LocalEndPoint).Port;
        }

        public string Url { get; private set; }

        public int ListenPort { get; private set; }

        #region ISocketHandler Members
        public bool Enabled
        {
            get { return !_isDisposed; }
        }

        public Socket Socket
        {
            get { return _socket; }
        }

        public bool IsListener
        {
            get { return true; }
        }

        public void Read()
        {
            // As a listener, each Read accepts one pending connection.
            var socket = _socket.Accept();

            // The accepted socket stays unread until the relay answers; it then either becomes a
            // link or is closed.
            _transactionQueue.EnqueueMessageWithResponse<CreateLinkOnServer.Response>(new CreateLinkOnServer
            {
                TargetPeerName = _address.PeerName,
                Host = _address.EndPoint.Host,
                Port = _address.EndPoint.Port
            },
            response =>
            {
                if (!response.Success)
                {
                    Trace.WriteLine(string.Format("{0}> Link para '{1}' recusado: {2}", DateTime.Now.Ticks, Url, response.Error));
                    IgnoreException.Action("Close do Socket", () => socket.Close());
                    return;
                }

                // From here the socket belongs to the Origin link held by the client channel's
                // links.
                _clientChannel.Links.Create(Link.Modes.Origin, socket, response.LinkId, response.PeerId, response.TargetPeerId);
            },
            exception => IgnoreException.Action("Close do Socket", () => socket.Close()));
        }

        /// <summary>
        /// An error on the listener leaves it open.
        /// </summary>
        public void Error()
        {
        }

        public void Close()
        {
            Dispose();
        }
        #endregion

        public void Dispose()
        {
            // Close and Dispose both end here, and this part runs only once.
            if (_isDisposed) return;
            _isDisposed = true;

            IgnoreException.Action("Remoção da conexão no gestor", () => _connectionsManager.Remove(this));
            IgnoreException.Action("Close do Socket", () => _socket.Close());
            _socketsContainer.Dettach(this);
        }
    }
}
