namespace Caldazo.Mir.Client.Lib.Messages.Processors
{
    using Caldazo.Mir.Shared.Lib.Protocol.Messages;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;

    /// <summary>
    /// Bytes for one of this peer's link ends go out on that end's socket.
    /// </summary>
    public class TransportMessageProcessor : IMessageProcessor<ClientMessageContext>
    {
        public void Process(ClientMessageContext context, object message)
        {
            var transport = (TransportMessage)message;
            var link = context.ClientChannel.Links[transport.PeerId];
            if (link != null) link.Send(transport.Buffer);
        }
    }
}
