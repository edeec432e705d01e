namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    [Message(Operations.IsPeerConnected)]
    public class IsPeerConnectedMessage
    {
        public string PeerName { get; set; }

        /// <summary>
        /// Found by the serializer through its own attribute, like any nested type.
        /// </summary>
        [Message(Operations.IsPeerConnectedResponse)]
        public class Response
        {
            public bool IsConnected { get; set; }
        }
    }
}
