namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Closes link LinkId: sent by the end SourcePeerId, delivered to the end TargetPeerId.
    /// </summary>
    [Message(Operations.CloseLink)]
    public class CloseLinkMessage
    {
        public ulong LinkId { get; set; }
        public ulong SourcePeerId { get; set; }
        public ulong TargetPeerId { get; set; }
    }
}
