using System.Net.Sockets;

namespace Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager
{
    /// <summary>
    /// What a processor knows about the request it handles: the socket it came on and its
    /// transaction id, which the response carries back.
    /// </summary>
    public abstract class MessageContextBase
    {
        protected MessageContextBase(Socket socket, ulong transactionId)
        {
            Socket = socket;
            TransactionId = transactionId;
        }

        public Socket Socket { get; private set; }

        public ulong TransactionId { get; private set; }

        public abstract void EnqueueResponse(object message);
    }
}
