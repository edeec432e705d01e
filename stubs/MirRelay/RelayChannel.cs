// Stand-in for the vendor's Mir relay server (not in the repository): one connected peer.
using System;
using System.Net.Sockets;
using Caldazo.Mir.Shared.Lib.Net.Transactions;
using Caldazo.Mir.Shared.Lib.Protocol.Messages;
using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;

namespace MirRelay
{
    public class RelayMessageContext : MessageContextBase
    {
        public RelayMessageContext(RelayChannel channel, Socket socket, ulong transactionId)
            : base(socket, transactionId)
        {
            Channel = channel;
        }

        public RelayChannel Channel { get; private set; }

        public override void EnqueueResponse(object message)
        {
            Channel.EnqueueMessageResponse(message, TransactionId);
        }
    }

    public class RelayChannel : TransactionManagerBase<RelayMessageContext>
    {
        private class Processor<TMessage> : IMessageProcessor<RelayMessageContext>
        {
            private readonly Action<RelayMessageContext, TMessage> _action;

            public Processor(Action<RelayMessageContext, TMessage> action)
            {
                _action = action;
            }

            public void Process(RelayMessageContext context, object message)
            {
                _action(context, (TMessage)message);
            }
        }

        private readonly RelayServer _server;

        public RelayChannel(RelayServer server, Socket socket)
            : base(socket)
        {
            _server = server;
            Reg<RegisterMessage>((c, m) => c.EnqueueResponse(new RegisterMessage.Response { PeerName = _server.Register(this, m.PeerName) }));
            Reg<IsPeerConnectedMessage>((c, m) => c.EnqueueResponse(new IsPeerConnectedMessage.Response { IsConnected = _server.IsConnected(m.PeerName) }));
            Reg<KeepAliveMessage>((c, m) => c.EnqueueResponse(new KeepAliveMessage.Response { Uid = m.Uid }));
            Reg<CreateLinkOnServer>((c, m) => _server.CreateLink(this, m, c.EnqueueResponse));
            Reg<TransportMessage>((c, m) => _server.Transport(m));
            Reg<CloseLinkMessage>((c, m) => _server.CloseLink(m));
        }

        private void Reg<TMessage>(Action<RelayMessageContext, TMessage> action)
        {
            MessageProcessorManager.Reg<TMessage>(new Processor<TMessage>(action));
        }

        protected override RelayMessageContext CreateContext(Socket socket, ulong transactionId)
        {
            return new RelayMessageContext(this, socket, transactionId);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) _server.Remove(this);
        }
    }
}
