using System;

namespace Caldazo.Mir.Shared.Lib.Protocol.MirUrl
{
    /// <summary>
    /// "mir://{peer}/{host}:{port}": the end point host:port reached from the peer registered on the
    /// relay as {peer}.
    /// </summary>
    public class MirAddress
    {
        public const string Scheme = "mir://";

        public MirAddress(string peerName, EndPointAddr endPoint)
        {
            PeerName = peerName;
            EndPoint = endPoint;
        }

        public string PeerName { get; private set; }

        public EndPointAddr EndPoint { get; private set; }

        public static MirAddress Parse(string url)
        {
            if (url == null) throw new ArgumentNullException("url");
            if (!url.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase))
                throw new FormatException(string.Format("Url Mir inválida: '{0}'", url));

            var rest = url.Substring(Scheme.Length);
            var slash = rest.IndexOf('/');
            if (slash <= 0) throw new FormatException(string.Format("Url Mir inválida: '{0}'", url));

            return new MirAddress(rest.Substring(0, slash), EndPointAddr.Parse(rest.Substring(slash + 1)));
        }
    }
}
