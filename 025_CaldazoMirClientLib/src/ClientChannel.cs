/*
 * Runs a client's TCP channel to a peer as a transaction manager over a new IPv4 socket, with the
 * peer, a connections manager and a links manager tied to it. Incoming create-link, transport,
 * close-link and close-peer messages go to registered processors, and each transaction gets a
 * ClientMessageContext that carries the peer and this channel. When the channel idles it sends a
 * keep-alive and disposes itself if no reply comes. Disposal tears down connections and links,
 * then the base, then detaches from the socket container, and always raises OnDispose.
 */
namespace Caldazo.Mir.Client.Lib
{
    using Caldazo.Mir.Shared.Lib.Net.Exceptions;
    using Caldazo.Mir.Shared.Lib.Net.Interfaces;
    using Caldazo.Mir.Shared.Lib.Net.Transactions;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages;
    using Caldazo.Mir.Shared.Lib.Utils;
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using MessageContextBase = Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager.MessageContextBase;
    using Caldazo.Mir.Shared.Lib.Extensions;
    using System.Diagnostics;
    using Caldazo.Mir.Client.Lib.Messages.Processors;

    public class ClientChannel : TransactionManagerBase<ClientMessageContext>
    {
        public ClientChannel(MirPeer peer, ISocketHandlerContainer socketsContainer)
            : base(CreateChannelSocket())
        {
            if (peer == null) throw new ArgumentNullException("peer");
            if (socketsContainer == null) throw new ArgumentNullException("socketsContainer");

            this._peer = peer;
            this._socketsContainer = socketsContainer;
            this._connectionsManager = new ConnectionsManager(this, socketsContainer, this);
            this._links = new LinksManager(this, socketsContainer);
            this.InitializeMessageProcessors();
            // Attached last, so the container only sees a channel whose managers and processors
            // are already set up.
            socketsContainer.Attach(this);
        }

        /// <summary>
        /// Each keep-alive gets a fresh Guid uid; a reply only writes a trace line, while a failure
        /// disposes the channel.
        /// </summary>
        protected override void OnIdleTimeout()
        {
            var keepAlive = new KeepAliveMessage();
            keepAlive.Uid = Guid.NewGuid().ToString();

            EnqueueMessageWithResponse<KeepAliveMessage.Response>(keepAlive, (response)=> 
            {
                Trace.WriteLine(string.Format("{0}> Recebido resposta positiva do KeepAlive.", System.DateTime.Now.Ticks));
                return;
            }
            , (exception)=>
                {
                    Trace.WriteLine(string.Format("{0}> Não foi recebido resposta para um KeepAlive.", System.DateTime.Now.Ticks));

                    // Dispose is queued to the thread pool rather than called inside the failure
                    // callback, so it does not run on the callback's own thread.
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        this.Dispose();
                    });
                });
        }

        public LinksManager Links
        {
            get
            {
                return this._links;
            }
        }

        public MirPeer Peer
        {
            get
            {
                return _peer;
            }
        }

        public ConnectionsManager Connections
        {
            get
            {
                return _connectionsManager;
            }
        }

        private static Socket CreateChannelSocket()
        {
            // The socket is created for InterNetwork only, so Connect expects an IPv4 address.
            return new Socket(AddressFamily.InterNetwork,
                SocketType.Stream, ProtocolType.Tcp);
        }

        private void InitializeMessageProcessors()
        {
            this.MessageProcessorManager.Reg<CreateLinkOnClient>(new CreateLinkOnClientProcessor());
            this.MessageProcessorManager.Reg<global::Caldazo.Mir.Shared.Lib.Protocol.Messages.TransportMessage>(new TransportMessageProcessor());
            this.MessageProcessorManager.Reg<CloseLinkMessage>(new CloseLinkMessageProcessor());
            this.MessageProcessorManager.Reg<ClosePeerMessage>(new ClosePeerMessageProcessor());
        }

        /// <summary>
        /// Every transaction's context carries the peer and this channel, which lets processors
        /// reach Links and Connections and reply through EnqueueResponse.
        /// </summary>
        protected override ClientMessageContext CreateContext(Socket socket, ulong transactionId)
        {
            return new ClientMessageContext(this._peer, this, socket, transactionId);
        }

        public event EventHandler OnDispose;

        protected override void Dispose(bool disposing)
        {
            // The lock serializes a keep-alive-triggered Dispose with any other caller.
            lock (this)
            {
                try
                {
                    // Failures here and in the links' disposal are traced and swallowed, so the
                    // base disposal and the detach still run.
                    IgnoreException.ActionWithTrace("Dispose das conexões", () => Connections.Dispose());
                    IgnoreException.ActionWithTrace("Dispose dos link", () => Links.Dispose());
                    base.Dispose(disposing);
                    _socketsContainer.Dettach(this);
                }
                finally
                {
                    // Raised in finally, so subscribers hear of disposal even if the base Dispose
                    // or Dettach throws.
                    this.OnDispose.InvokeIfNotNull(this, EventArgs.Empty);
                }
            }
        }

        private readonly ConnectionsManager _connectionsManager;
        private readonly LinksManager _links;
        private readonly MirPeer _peer;
        private readonly ISocketHandlerContainer _socketsContainer;

        public void Connect(IPAddress ipAddress, int port)
        {
            // Connects the socket created in the constructor.
            this.Socket.Connect(ipAddress, port);
        }
    }
}
