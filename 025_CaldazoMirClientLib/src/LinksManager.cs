/*
 * Tracks active links. Each peer id maps to its current Link and link id, and each link id maps to
 * the set of peer ids on it. Create builds a Link and moves the peer off any earlier link.
 * Release, which Link.Dispose calls, undoes the mapping only while the link id still matches. The
 * three maps change together under a lock on this instance, and Dispose disposes the links that
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Caldazo.Mir.Shared.Lib.Net.Interfaces;
using Caldazo.Mir.Shared.Lib.Protocol.Messages;
using Caldazo.Mir.Shared.Lib.Utils;

namespace Caldazo.Mir.Client.Lib
{
    public class LinksManager : IDisposable
    {
        /// <summary>
        /// Maps a link id to the peer ids on it. An entry is removed as soon as its set becomes
        /// empty, so no link id keeps an empty set.
        /// </summary>
        private readonly Dictionary<ulong, HashSet<ulong>> _linksMap = new Dictionary<ulong, HashSet<ulong>>();
        private readonly Dictionary<ulong, Link> _peersMap = new Dictionary<ulong, Link>();
        /// <summary>
        /// Holds each peer's current link id. Release uses it to tell a stale link from the one
        /// that is mapped now.
        /// </summary>
        private readonly Dictionary<ulong, ulong> _peerLinkIds = new Dictionary<ulong, ulong>();
        private readonly ISocketHandlerContainer _socketsContainer;
        private readonly ITransactionQueue _transactionQueue;
        private bool _isDisposed;

        public LinksManager(ITransactionQueue transactionQueue, ISocketHandlerContainer socketsContainer)
        {
            if (transactionQueue == null) throw new ArgumentNullException("transactionQueue");
            if (socketsContainer == null) throw new ArgumentNullException("socketsContainer");

            _transactionQueue = transactionQueue;
            _socketsContainer = socketsContainer;
        }

        public Link this[ulong peerId]
        {
            get
            {
                lock (this)
                {
                    // An unknown peer gives null here, unlike ConnectionsManager's indexer, which
                    // throws.
                    return !_peersMap.ContainsKey(peerId) ? null : _peersMap[peerId];
                }
            }
        }

        public Link Create(Link.Modes mode, Socket socket, ulong linkId, ulong peerId, ulong targetPeerId)
        {
            lock (this)
            {
                var link = new Link(mode, _socketsContainer, _transactionQueue, this, socket, linkId, peerId, targetPeerId);

                ulong oldLinkId;
                // Example: peer 7 is on link 1, then Create is called with linkId 2 and peerId 7.
                // Peer 7 leaves link 1's set, link 1 is dropped if that empties it, and peer 7
                // then points to the new Link and to link 2. The earlier Link is not disposed
                // here.
                if (_peerLinkIds.TryGetValue(peerId, out oldLinkId) && oldLinkId != linkId && _linksMap.ContainsKey(oldLinkId))
                {
                    _linksMap[oldLinkId].Remove(peerId);
                    if (!_linksMap[oldLinkId].Any())
                        _linksMap.Remove(oldLinkId);
                }
                _peersMap[peerId] = link;
                _peerLinkIds[peerId] = linkId;

                if (!_linksMap.ContainsKey(linkId))
                    _linksMap[linkId] = new HashSet<ulong>();

                // A HashSet, so creating the same peer on the same link again adds no duplicate.
                _linksMap[linkId].Add(peerId); 

                return link;
            }
        }

        public void Release(ulong linkId, ulong peerId)
        {
            lock (this)
            {
                if (!_peersMap.ContainsKey(peerId)) return;
                ulong currentLinkId;
                // Continuing the example, the old link's Dispose calls Release(1, 7). Peer 7 is
                // now on link 2, so the call returns here and the newer Link stays mapped.
                if (_peerLinkIds.TryGetValue(peerId, out currentLinkId) && currentLinkId != linkId) return;
                _peersMap.Remove(peerId);
                _peerLinkIds.Remove(peerId);

                // The peer's own entries are already gone at this point. A missing link set only
                // means nothing else is left to clean up.
                if (!_linksMap.ContainsKey(linkId)) return;
                var peerSet = _linksMap[linkId];
                peerSet.Remove(peerId);

                if (!peerSet.Any())
                    _linksMap.Remove(linkId);
            }
        }

        #region .Net Dispose pattern
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = ".NET design")]
        ~LinksManager()
        {
            Dispose(false);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = ".NET design")]
        protected virtual void Dispose(bool disposing)
        {
            // The links are disposed outside this instance's lock: Link.Dispose holds the link's lock and
            // then calls Release, which takes this one, so holding it here deadlocks with a link that the
            // far end closes at the same time.
            KeyValuePair<ulong, Link>[] links;
            // The lock covers only the snapshot. The braces that follow are a plain block and do
            // not hold the lock.
            lock (this) links = _peersMap.ToArray();
            {
                //Libera recursos gerenciados  
                if (disposing)
                {
                    try
                    {
                        // Iterates a copy because each Link.Dispose calls Release, which removes
                        // from _peersMap.
                        foreach (var link in links)
                        {
                            link.Value.Dispose();
                        }
                    }
                    finally
                    {
                        // Set in finally so the finalizer stays quiet even if a link's Dispose
                        // throws.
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

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = ".NET design")]
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
