namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Bytes of link LinkId addressed to the link end PeerId.
    /// </summary>
    [Message(Operations.Transport)]
    public class TransportMessage
    {
        public byte[] Buffer { get; set; }
        public ulong LinkId { get; set; }
        public ulong PeerId { get; set; }
    }
}
