using System;
using System.Globalization;

namespace Caldazo.Mir.Shared.Lib.Protocol.MirUrl
{
    /// <summary>
    /// A host and port as written in a mir url, e.g. "127.0.0.1:3050".
    /// </summary>
    public class EndPointAddr
    {
        public EndPointAddr(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; private set; }

        public int Port { get; private set; }

        public static EndPointAddr Parse(string text)
        {
            // The last colon splits, so a host with colons keeps them: "a:b:80" gives host "a:b"
            // and port 80.
            var colon = text.LastIndexOf(':');
            // No colon or an empty host is rejected here; a bad port is left to int.Parse.
            if (colon <= 0) throw new FormatException(string.Format("Endereço inválido: '{0}'", text));
            return new EndPointAddr(text.Substring(0, colon), int.Parse(text.Substring(colon + 1), CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}
