namespace Caldazo.Mir.Client.Lib.Messages.Processors
{
    using Caldazo.Mir.Shared.Lib.Protocol.Messages;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;

    /// <summary>
    /// The other end closed the link: this end closes too.
    /// </summary>
    public class CloseLinkMessageProcessor : IMessageProcessor<ClientMessageContext>
    {
        public void Process(ClientMessageContext context, object message)
        {
            var closeLink = (CloseLinkMessage)message;
            var link = context.ClientChannel.Links[closeLink.TargetPeerId];
            if (link != null) link.Dispose();
        }
    }
}
