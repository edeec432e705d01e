namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Sent by the relay to a peer it drops (another peer registered under the same name).
    /// </summary>
    [Message(Operations.ClosePeer)]
    public class ClosePeerMessage
    {
    }
}
