namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// First request of a peer: registers it on the relay under PeerName (empty for a peer that only
    /// opens links, which gets a name from the relay).
    /// </summary>
    [Message(Operations.Register)]
    public class RegisterMessage
    {
        public string PeerName { get; set; }

        [Message(Operations.RegisterResponse)]
        public class Response
        {
            public string PeerName { get; set; }
        }
    }
}
