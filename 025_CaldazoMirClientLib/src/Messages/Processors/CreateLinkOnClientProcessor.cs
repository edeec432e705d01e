namespace Caldazo.Mir.Client.Lib.Messages.Processors
{
    using System;
    using System.Net.Sockets;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages;
    using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;

    /// <summary>
    /// The relay asks this peer to hold the Target end of a link: connect to the asked end point and
    /// answer whether it worked.
    /// </summary>
    public class CreateLinkOnClientProcessor : IMessageProcessor<ClientMessageContext>
    {
        public void Process(ClientMessageContext context, object message)
        {
            var request = (CreateLinkOnClient)message;
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(request.Host, request.Port);
                context.ClientChannel.Links.Create(Link.Modes.Target, socket, request.LinkId, request.PeerId, request.TargetPeerId);
            }
            catch (Exception ex)
            {
                socket.Close();
                context.EnqueueResponse(new CreateLinkOnClient.Response { Success = false, Error = ex.Message });
                return;
            }

            context.EnqueueResponse(new CreateLinkOnClient.Response { Success = true });
        }
    }
}
