namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    [Message(Operations.KeepAlive)]
    public class KeepAliveMessage
    {
        /// <summary>
        /// Sent as a length-prefixed string, so a null Uid goes out empty.
        /// </summary>
        public string Uid { get; set; }

        [Message(Operations.KeepAliveResponse)]
        public class Response
        {
            public string Uid { get; set; }
        }
    }
}
