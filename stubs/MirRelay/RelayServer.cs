// Stand-in for the vendor's Mir relay server (not in the repository): registers peers by name,
// creates links between them, carries the bytes of each link to its other end and closes links
// (also when a peer goes away).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Caldazo.Mir.Shared.Lib.Extensions;
using Caldazo.Mir.Shared.Lib.Net;
using Caldazo.Mir.Shared.Lib.Net.Interfaces;
using Caldazo.Mir.Shared.Lib.Protocol.Messages;
using Caldazo.Mir.Shared.Lib.Utils;

namespace MirRelay
{
    public class RelayServer : ISocketHandler, IDisposable
    {
        private class LinkInfo
        {
            public ulong OriginEnd;
            public ulong TargetEnd;
        }

        private readonly object _sync = new object();
        private readonly SocketsPool _socketsPool = new SocketsPool();
        private readonly Socket _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        private readonly Dictionary<string, RelayChannel> _peersByName = new Dictionary<string, RelayChannel>();
        private readonly Dictionary<ulong, RelayChannel> _endOwners = new Dictionary<ulong, RelayChannel>();
        private readonly Dictionary<ulong, LinkInfo> _links = new Dictionary<ulong, LinkInfo>();
        private readonly IPAddress _address;
        private readonly int _port;
        private ulong _lastId;
        private Thread _thread;
        private bool _isDisposed;

        public RelayServer(IPAddress address, int port)
        {
            _address = address;
            _port = port;
        }

        public int Port { get; private set; }

        public void Start()
        {
            _listener.InitializeListener(_address, _port);
            Port = ((IPEndPoint)_listener.LocalEndPoint).Port;
            _socketsPool.Attach(this);
            _thread = new Thread(() =>
            {
                while (!_isDisposed)
                    _socketsPool.Process();
            });
            _thread.IsBackground = true;
            _thread.Name = "MirRelay";
            _thread.Start();
        }

        #region ISocketHandler (the listener)
        public bool Enabled { get { return !_isDisposed; } }
        public Socket Socket { get { return _listener; } }
        public bool IsListener { get { return true; } }

        public void Read()
        {
            var channel = new RelayChannel(this, _listener.Accept());
            _socketsPool.Attach(channel);
        }

        public void Error() { }
        public void Close() { Dispose(); }
        #endregion

        internal string Register(RelayChannel channel, string name)
        {
            RelayChannel replaced;
            lock (_sync)
            {
                if (string.IsNullOrEmpty(name)) name = "anonimo." + (++_lastId);
                _peersByName.TryGetValue(name, out replaced);
                _peersByName[name] = channel;
            }

            if (replaced != null && replaced != channel)
                IgnoreException.Action("Fechamento do peer substituído", () => replaced.EnqueueMessage(new ClosePeerMessage()));
            return name;
        }

        internal bool IsConnected(string name)
        {
            lock (_sync)
                return _peersByName.ContainsKey(name ?? "");
        }

        internal void CreateLink(RelayChannel origin, CreateLinkOnServer request, Action<CreateLinkOnServer.Response> respond)
        {
            RelayChannel target;
            ulong linkId = 0, originEnd = 0, targetEnd = 0;
            lock (_sync)
            {
                if (_peersByName.TryGetValue(request.TargetPeerName ?? "", out target))
                {
                    linkId = ++_lastId;
                    originEnd = ++_lastId;
                    targetEnd = ++_lastId;
                    _links[linkId] = new LinkInfo { OriginEnd = originEnd, TargetEnd = targetEnd };
                    _endOwners[originEnd] = origin;
                    _endOwners[targetEnd] = target;
                }
            }

            if (target == null)
            {
                respond(new CreateLinkOnServer.Response { Success = false, Error = string.Format("O peer '{0}' não está conectado.", request.TargetPeerName) });
                return;
            }

            Action<bool, string> answer = (success, error) =>
            {
                if (!success) RemoveLink(linkId);
                respond(new CreateLinkOnServer.Response { Success = success, Error = error, LinkId = linkId, PeerId = originEnd, TargetPeerId = targetEnd });
            };

            target.EnqueueMessageWithResponse<CreateLinkOnClient.Response>(
                new CreateLinkOnClient { LinkId = linkId, PeerId = targetEnd, TargetPeerId = originEnd, Host = request.Host, Port = request.Port },
                response => answer(response.Success, response.Error),
                exception => answer(false, exception.Message));
        }

        internal void Transport(TransportMessage message)
        {
            var owner = OwnerOf(message.PeerId);
            if (owner != null) owner.EnqueueMessage(message);
        }

        internal void CloseLink(CloseLinkMessage message)
        {
            var owner = OwnerOf(message.TargetPeerId);
            if (!RemoveLink(message.LinkId)) return;
            if (owner != null) IgnoreException.Action("Envio do fechamento do link", () => owner.EnqueueMessage(message));
        }

        /// <summary>
        /// A peer went away: its name is freed and the other end of each of its links is closed.
        /// </summary>
        internal void Remove(RelayChannel channel)
        {
            var closes = new List<KeyValuePair<RelayChannel, CloseLinkMessage>>();
            lock (_sync)
            {
                foreach (var name in _peersByName.Where(p => p.Value == channel).Select(p => p.Key).ToList())
                    _peersByName.Remove(name);

                foreach (var link in _links.ToList())
                {
                    var origin = _endOwners[link.Value.OriginEnd];
                    var target = _endOwners[link.Value.TargetEnd];
                    if (origin != channel && target != channel) continue;

                    var other = origin == channel ? target : origin;
                    var source = origin == channel ? link.Value.OriginEnd : link.Value.TargetEnd;
                    var dest = origin == channel ? link.Value.TargetEnd : link.Value.OriginEnd;
                    closes.Add(new KeyValuePair<RelayChannel, CloseLinkMessage>(other,
                        new CloseLinkMessage { LinkId = link.Key, SourcePeerId = source, TargetPeerId = dest }));
                    RemoveLink(link.Key);
                }
            }

            foreach (var close in closes.Where(c => c.Key != channel))
                IgnoreException.Action("Envio do fechamento do link", () => close.Key.EnqueueMessage(close.Value));
            _socketsPool.Dettach(channel);
        }

        private RelayChannel OwnerOf(ulong end)
        {
            lock (_sync)
            {
                RelayChannel owner;
                _endOwners.TryGetValue(end, out owner);
                return owner;
            }
        }

        private bool RemoveLink(ulong linkId)
        {
            lock (_sync)
            {
                LinkInfo link;
                if (!_links.TryGetValue(linkId, out link)) return false;
                _links.Remove(linkId);
                _endOwners.Remove(link.OriginEnd);
                _endOwners.Remove(link.TargetEnd);
                return true;
            }
        }

        public void Dispose()
        {
            if (_isDisposed) return;
            _isDisposed = true;
            IgnoreException.Action("Close do listener", () => _listener.Close());
            if (_thread != null && _thread != Thread.CurrentThread) _thread.Join(1000);

            foreach (var channel in _socketsPool.GetEnabled().OfType<RelayChannel>().ToList())
                channel.Dispose();
        }
    }
}
