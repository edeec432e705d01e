/*
 * Holds one transaction's state for the client: the peer, the owning channel, the socket and the
 * transaction id. Replies are handed back to the channel tagged with that id.
 */
namespace Caldazo.Mir.Client.Lib
{
    using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;

    using System;
    using System.Net.Sockets;

    public class ClientMessageContext : MessageContextBase
    {
        public ClientMessageContext(MirPeer mirPeer, ClientChannel clientChannel, Socket socket, ulong transactionId)
            : base(socket, transactionId)
        {
            // Only the channel is checked; the peer may be null.
            if (clientChannel == null) throw new ArgumentNullException("clientChannel");

            this.Peer = mirPeer;
            this._clientChannel = clientChannel;
        }

        public ClientChannel ClientChannel
        {
            get
            {
                return this._clientChannel;
            }
        }

        public MirPeer Peer { get; private set; }

        public override void EnqueueResponse(object message)
        {
            // Tagging the reply with TransactionId lets the remote side match it to the request
            // that opened this context.
            _clientChannel.EnqueueMessageResponse(message, TransactionId);
        }

        private readonly ClientChannel _clientChannel;
    }
}
