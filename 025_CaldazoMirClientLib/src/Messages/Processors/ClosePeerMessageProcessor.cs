namespace Caldazo.Mir.Client.Lib.Messages.Processors
{
    using System.Threading;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;

    /// <summary>
    /// The relay drops this peer: the channel is closed, on the thread pool as ClientChannel does
    /// for a failed keep-alive, so it is not disposed from within its own message handling.
    /// </summary>
    public class ClosePeerMessageProcessor : IMessageProcessor<ClientMessageContext>
    {
        public void Process(ClientMessageContext context, object message)
        {
            ThreadPool.QueueUserWorkItem(state => context.ClientChannel.Dispose());
        }
    }
}
