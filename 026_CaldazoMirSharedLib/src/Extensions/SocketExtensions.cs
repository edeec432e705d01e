/*
 * Binds a socket to the given address and port, then starts listening on it.
 */
using System.Net;
using System.Net.Sockets;

namespace Caldazo.Mir.Shared.Lib.Extensions
{
    public static class SocketExtensions
    {
        public static void InitializeListener(this Socket socketListener, IPAddress ipAddress, int port)
        {
            var endpoint = new IPEndPoint(ipAddress, port);
            socketListener.Bind(endpoint);
            // Listen only works after Bind. The value 1000 is the backlog of pending connections
            // waiting to be accepted.
            socketListener.Listen(1000);
        }
    }
}
