/*
 * Wraps one connected socket as a handler in the shared socket container. Read takes the bytes the
 * socket has available and queues them as a TransportMessage tagged with the link id and the far
 * peer's id, while Send writes raw bytes straight to the socket. The constructor attaches the link
 * to the container, and LinksManager.Create records it in that manager's maps. Disposing it,
 * directly or through Close, queues a CloseLinkMessage on the Origin side, releases the manager's
 * entry, tears down the socket and detaches the link from the container.
 */
using System;
using System.Net.Sockets;
using Caldazo.Mir.Shared.Lib.Net.Interfaces;
using Caldazo.Mir.Shared.Lib.Protocol.Messages;
using Caldazo.Mir.Shared.Lib.Utils;
using Caldazo.Mir.Shared.Lib.Protocol.MirUrl;

namespace Caldazo.Mir.Client.Lib
{
    public class Link : ISocketHandler, IDisposable
    {
        /// <summary>
        /// The mode decides only whether Dispose queues a CloseLinkMessage: Origin links do, and
        /// Target links do not.
        /// </summary>
        public enum Modes
        {
            Origin,
            Target
        }

        private readonly EndPointAddr _endPointAddr;
        private readonly ulong _linkId;
        private readonly LinksManager _linksManager;
        private readonly Modes _mode;
        private readonly ISocketHandlerContainer _socketsContainer;
        private readonly ulong _peerId;
        private readonly Socket _socket;
        private readonly ulong _targetPeerId;
        private readonly ITransactionQueue _transactionQueue;
        private bool _isDisposed;

        internal Link(Modes mode, ISocketHandlerContainer socketsContainer, ITransactionQueue transactionQueue, LinksManager linksManager, Socket socket, ulong linkId, ulong peerId, ulong targetPeerId)
        {
            if (socketsContainer == null) throw new ArgumentNullException("socketsContainer");
            if (transactionQueue == null) throw new ArgumentNullException("transactionQueue");
            if (linksManager == null) throw new ArgumentNullException("linksManager");
            if (socket == null) throw new ArgumentNullException("socket");

            _mode = mode;
            _socketsContainer = socketsContainer;
            _transactionQueue = transactionQueue;
            _linksManager = linksManager;
            _socket = socket;
            _linkId = linkId;
            _peerId = peerId;
            _targetPeerId = targetPeerId;

            // Attaching last means every field is already assigned when the container first gets
            // this handler.
            _socketsContainer.Attach(this);
        }

        #region ISocketHandler Members
        public bool Enabled
        {
            get { return true; }
        }

        public Socket Socket
        {
            get { return _socket; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = ".NET design")]
        ~Link()
        {
            Dispose(false);
        }

        public void Send(byte[] buffer)
        {
            // The lock serializes Send with Read and Dispose on this link, so bytes are never
            // written while Dispose is tearing the socket down.
            lock (this)
            {
                IgnoreException.Action("Envio de dados para o link", () => _socket.Send(buffer));
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                //Libera recursos gerenciados  
                if (disposing)
                {
                    // A repeated Dispose returns here, so the close message, Release and socket
                    // teardown each happen only once.
                    if (_isDisposed) return;

                    try
                    {
                        IgnoreException.Action("Envio de mensagem para fechamento do link no servidor", () =>
                        {
                            if (_mode == Modes.Origin)
                            {
                                // The message names this side as source and the far peer as
                                // target, along with the shared link id.
                                _transactionQueue.EnqueueMessage(new CloseLinkMessage
                                {
                                    LinkId = _linkId,
                                    SourcePeerId = _peerId,
                                    TargetPeerId = _targetPeerId
                                });
                            }
                        });
                        // Passes this link's own id, so LinksManager ignores the call if the peer
                        // has since been mapped to a newer link.
                        IgnoreException.Action("Remoção do link no gestor", () => _linksManager.Release(_linkId, _peerId));
                        // Shutdown, Close and Dispose run in that order, each as a separate
                        // IgnoreException.Action step.
                        IgnoreException.Action("Shutdown do Socket", () => _socket.Shutdown(SocketShutdown.Both));
                        IgnoreException.Action("Close do Socket", () => _socket.Close());
                        IgnoreException.Action("Dispose do Socket", () => _socket.Dispose());
                    }
                    finally
                    {
                        // In finally, so the container stops tracking this handler even if an
                        // earlier step throws.
                        _socketsContainer.Dettach(this);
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

        public bool IsListener
        {
            get { return false; }
        }

        public void Read()
        {
            lock (this)
            {
                IgnoreException.Action("Recepção de dados do socket", () =>
                {
                    // Sized to the byte count the socket reports as available, so one Read takes
                    // exactly what has already arrived.
                    var buf = new byte[_socket.Available];
                    var wlen = _socket.Receive(buf);

                    if (buf.Length != wlen)
                        System.Diagnostics.Debugger.Break();

                    // PeerId is the far peer's id (_targetPeerId), not this side's own id.
                    _transactionQueue.EnqueueMessage(new TransportMessage{Buffer = buf, LinkId = _linkId, PeerId = _targetPeerId});
                });
            }
        }

        public void Error()
        {
        }

        /// <summary>
        /// Close goes through the full Dispose path, including the close message and Release.
        /// </summary>
        public void Close()
        {
            Dispose();
        }
        #endregion
    }
}
