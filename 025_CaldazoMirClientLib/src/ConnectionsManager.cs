/*
 * Keeps one ListenerConnectionPeer per url, creating each on first request and attaching it to the
 * shared socket handler container. The channel, transaction queue and container given to the
 * constructor are passed on to every peer it creates. All access to the url map runs under a lock
 * on this instance. Peers leave the map through Remove, and Dispose disposes whatever peers are
 * still mapped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Caldazo.Mir.Shared.Lib.Net.Interfaces;
using Caldazo.Mir.Shared.Lib.Utils;
using Caldazo.Mir.Shared.Lib.Extensions;

namespace Caldazo.Mir.Client.Lib
{
    public class ConnectionsManager : IDisposable
    {
        private readonly ClientChannel _clientChannel;
        /// <summary>
        /// Keyed by the exact url string with the default comparer, so urls that differ only in
        /// case become separate peers.
        /// </summary>
        private readonly Dictionary<string, ListenerConnectionPeer> _connectionsByUrlMap = new Dictionary<string, ListenerConnectionPeer>();
        private readonly ISocketHandlerContainer _socketHandlersContainer;
        private readonly ITransactionQueue _transactionQueue;
        private bool _isDisposed;

        public ConnectionsManager(ClientChannel clientChannel,
                                  ISocketHandlerContainer socketHandlersContainer,
                                  ITransactionQueue transactionQueue)
        {
            if (clientChannel == null) throw new ArgumentNullException("clientChannel");
            if (socketHandlersContainer == null) throw new ArgumentNullException("socketHandlersContainer");
            if (transactionQueue == null) throw new ArgumentNullException("transactionQueue");

            _clientChannel = clientChannel;
            _socketHandlersContainer = socketHandlersContainer;
            _transactionQueue = transactionQueue;
        }

        public string[] Urls
        {
            get
            {
                // Returns a copy of the keys taken under the lock, so callers can enumerate it
                // while peers are added or removed.
                lock (this)
                    return _connectionsByUrlMap.Keys.ToArray();
            }
        }

        public ListenerConnectionPeer this[string url]
        {
            get
            {
                lock (this)
                {
                    // An unknown url throws InvalidOperationException instead of returning null,
                    // so use Create when the peer may not exist yet.
                    if (!_connectionsByUrlMap.ContainsKey(url))
                    {
                        throw new InvalidOperationException(string.Format("Não existe conexão com a url '{0}'", url));
                    }
                    return _connectionsByUrlMap[url];
                }
            }
        }

        /// <summary>
        /// Get-or-create: a second call with the same url returns the peer made by the first call
        /// and does not attach it to the container again. A null url throws ArgumentNullException,
        /// and an empty one throws ArgumentException.
        /// </summary>
        public ListenerConnectionPeer Create(string url)
        {
            if (url == null) throw new ArgumentNullException("url");
            if (url.IsEmpty()) throw new ArgumentException("Url deve ter um valor válido");

            lock (this)
            {
                if (!_connectionsByUrlMap.ContainsKey(url))
                {
                    var listenerConnectionPeer = new ListenerConnectionPeer(url, this, _clientChannel, _transactionQueue, _socketHandlersContainer);

                    // Attaching and storing both happen inside the lock, so no other caller can
                    // take the peer from the map before the container has it.
                    _socketHandlersContainer.Attach(listenerConnectionPeer);

                    _connectionsByUrlMap[url] = listenerConnectionPeer;
                }

                return _connectionsByUrlMap[url];
            }
        }

        internal void Remove(ListenerConnectionPeer listenerConnectionPeer)
        {
            if (listenerConnectionPeer == null) throw new ArgumentNullException("listenerConnectionPeer");

            lock (this)
            {
                // Removal is by the peer's Url key, so it drops whatever peer is mapped to that
                // url; a url that is not in the map is ignored.
                _connectionsByUrlMap.Remove(listenerConnectionPeer.Url);
            }
        }

        #region .Net Dispose pattern
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = ".NET design")]
        ~ConnectionsManager()
        {
            Dispose(false);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = ".NET design")]
        public void Dispose()
        {
            Dispose(true);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = ".NET design")]
        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                //Libera recursos gerenciados  
                if (disposing)
                {
                    try
                    {
                        // Loops over an array copy so the map can change during the loop, for
                        // example if a peer removes itself while it is disposed. The lock is
                        // re-entrant on the same thread.
                        foreach (var listenerConnectionPeer in _connectionsByUrlMap.ToArray())
                        {
                            listenerConnectionPeer.Value.Dispose();
                        }
                    }
                    finally
                    {
                        // Set in finally so the finalizer does not report a missed Dispose even
                        // when a peer's Dispose throws.
                        _isDisposed = true;
                    }
                }
                else
                {
                    // Falha ao não chamar o Dispose do objeto chamador
                    if (!_isDisposed) TraceUtils.WriteNotDisposedMessage(this);
                }
            }
        }
        #endregion
    }
}
