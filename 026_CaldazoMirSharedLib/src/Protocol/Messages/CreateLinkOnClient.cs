namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Sent by the relay to the target peer: connect to Host:Port and hold the end PeerId of link
    /// LinkId, whose other end is TargetPeerId.
    /// </summary>
    [Message(Operations.CreateLinkOnClient)]
    public class CreateLinkOnClient
    {
        public ulong LinkId { get; set; }
        public ulong PeerId { get; set; }
        public ulong TargetPeerId { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }

        [Message(Operations.CreateLinkOnClientResponse)]
        public class Response
        {
            public bool Success { get; set; }
            public string Error { get; set; }
        }
    }
}
