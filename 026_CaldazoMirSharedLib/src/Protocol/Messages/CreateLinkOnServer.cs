namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Asks the relay for a link to Host:Port as seen from the peer named TargetPeerName. The
    /// response gives the link id and the ids of both ends (PeerId is the asking end).
    /// </summary>
    [Message(Operations.CreateLinkOnServer)]
    public class CreateLinkOnServer
    {
        public string TargetPeerName { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }

        [Message(Operations.CreateLinkOnServerResponse)]
        public class Response
        {
            public bool Success { get; set; }
            public string Error { get; set; }
            public ulong LinkId { get; set; }
            public ulong PeerId { get; set; }
            public ulong TargetPeerId { get; set; }
        }
    }
}
