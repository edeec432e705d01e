// Stand-in for the vendor's Mir relay server (not in the repository): a small TCP relay on this
// machine for the Mir client (025), speaking the framing of 026's MessageSerializer.
using System;
using System.Globalization;
using System.Net;
using System.Threading;
using Caldazo.Mir.Shared.Lib;

namespace MirRelay
{
    public static class Program
    {
        /// <summary>
        /// mono MirRelay.exe [port]: listens on 127.0.0.1 (port 16001 by default) until killed.
        /// </summary>
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : Defaults.MirPort;
            var server = new RelayServer(IPAddress.Loopback, port);
            server.Start();
            Console.WriteLine("MirRelay em 127.0.0.1:{0}", server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
