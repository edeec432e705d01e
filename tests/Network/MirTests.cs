using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Caldazo.Mir.Client.Lib;
using MirRelay;
using Xunit;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// The Mir client (025/026) against the stand-in relay (stubs/MirRelay) on this machine. The
    /// client side runs in its own application domain whose configuration file holds the settings
    /// MirServerAddress=127.0.0.1 and MirPort=(the relay's port), so the relay hosts that the callers
    /// name are never called.
    /// </summary>
    public class MirTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, so the relay's real port is known only through
        /// _relay.Port.
        /// </summary>
        private readonly RelayServer _relay = new RelayServer(IPAddress.Loopback, 0);
        private readonly string _configFile = Path.GetTempFileName();

        public MirTests()
        {
            _relay.Start();
            // Written after the relay has started. The client's domain reads this file as its
            // configuration, so MirPort holds the port the relay listens on.
            File.WriteAllText(_configFile,
                "<?xml version=\"1.0\"?><configuration><appSettings>" +
                "<add key=\"MirServerAddress\" value=\"127.0.0.1\"/>" +
                "<add key=\"MirPort\" value=\"" + _relay.Port + "\"/>" +
                "</appSettings></configuration>");
        }

        public void Dispose()
        {
            _relay.Dispose();
            File.Delete(_configFile);
        }

        [Fact]
        public void TunnelCarriesBytesToTheFarEndPointAndBack()
        {
            // The fixed seed gives the same bytes on every run. 200000 bytes is far more than
            // EchoServer's 8192-byte buffer, so the data crosses in many chunks.
            var data = new byte[200000];
            new Random(7).NextBytes(data);

            var reply = (byte[])RunClient(Tunnel, data);

            Assert.Equal(data, reply);
        }

        [Fact]
        public void ClosingTheLocalConnectionClosesTheFarOne()
        {
            Assert.True((bool)RunClient(CloseTunnel, null));
        }

        [Fact]
        public void IsOtherPeerConnectedAsksTheRelay()
        {
            var answers = (bool[])RunClient(AskPeers, null);

            Assert.Equal(new[] { true, false }, answers);
        }

        [Fact]
        public void RefusedLinksCloseTheLocalConnection()
        {
            // An unknown peer, and a known peer whose end point does not answer.
            var closed = (bool[])RunClient(RefusedLinks, null);

            Assert.Equal(new[] { true, true }, closed);
        }

        private object RunClient(CrossAppDomainDelegate body, object input)
        {
            // Each call gets a new domain whose configuration is the file written above. The base
            // directory stays the test folder so the client assemblies load from it.
            var domain = AppDomain.CreateDomain("MirClient", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = _configFile
            });
            try
            {
                // Values cross the domain boundary through domain data, so input and output must
                // be serializable (null, byte[], bool and bool[] here). The bodies are static so
                // the delegate carries no test instance with it.
                domain.SetData("input", input);
                domain.DoCallBack(body);
                return domain.GetData("output");
            }
            finally
            {
                // Unloaded even when the body throws, so a failing test does not leave the
                // client's domain loaded.
                AppDomain.Unload(domain);
            }
        }

        // The bodies below run in the client's domain.

        private static void Tunnel()
        {
            var data = (byte[])AppDomain.CurrentDomain.GetData("input");
            // The echo server comes first because the URL names its port. Then the far peer
            // "42.server" registers, then the local peer with an empty name. Create gives back a
            // local port, and connecting to it opens the tunnel.
            using (var echo = new EchoServer())
            using (var server = ConnectPeer("42.server"))
            using (var client = ConnectPeer(""))
            using (var tcp = new TcpClient("127.0.0.1", client.Connections.Create("mir://42.server/127.0.0.1:" + echo.Port).ListenPort))
            {
                var stream = tcp.GetStream();
                stream.Write(data, 0, data.Length);
                // If the stream ends early, ReadExactly returns fewer bytes and the equality check
                // then fails on length.
                AppDomain.CurrentDomain.SetData("output", ReadExactly(stream, data.Length));
            }
        }

        private static void CloseTunnel()
        {
            using (var echo = new EchoServer())
            using (var server = ConnectPeer("42.server"))
            using (var client = ConnectPeer(""))
            {
                var tcp = new TcpClient("127.0.0.1", client.Connections.Create("mir://42.server/127.0.0.1:" + echo.Port).ListenPort);
                // One byte goes there and back before closing. This proves the far connection to
                // the echo server exists, so Closed can only be set by the close below.
                tcp.GetStream().Write(new byte[] { 1 }, 0, 1);
                ReadExactly(tcp.GetStream(), 1);
                tcp.Close();

                // Closed is set only when the echo server's read returns 0, that is, when the far
                // side closed its connection.
                AppDomain.CurrentDomain.SetData("output", echo.Closed.WaitOne(5000));
            }
        }

        private static void AskPeers()
        {
            using (var server = ConnectPeer("7.server"))
            using (var client = ConnectPeer(""))
            {
                // "7.server" registered above and "8.server" never did, so the expected answers
                // are true, false.
                AppDomain.CurrentDomain.SetData("output", new[] { client.IsOtherPeerConnected("7.server"), client.IsOtherPeerConnected("8.server") });
            }
        }

        private static void RefusedLinks()
        {
            // Bind to port 0 and stop at once to get a port with nothing listening on it. Another
            // process could take it in between.
            var closedPort = new TcpListener(IPAddress.Loopback, 0);
            closedPort.Start();
            var port = ((IPEndPoint)closedPort.LocalEndpoint).Port;
            closedPort.Stop();

            using (var server = ConnectPeer("42.server"))
            using (var client = ConnectPeer(""))
            {
                var urls = new[] { "mir://nobody/127.0.0.1:3050", "mir://42.server/127.0.0.1:" + port };
                // Select is lazy. ToArray runs it here, while both peers are still connected
                // inside the using block.
                AppDomain.CurrentDomain.SetData("output", urls.Select(url =>
                {
                    using (var tcp = new TcpClient("127.0.0.1", client.Connections.Create(url).ListenPort))
                    {
                        // A tunnel that neither sends nor closes makes Read throw after 5 s
                        // instead of blocking the test. A return of 0 means the local connection
                        // was closed.
                        tcp.ReceiveTimeout = 5000;
                        return tcp.GetStream().Read(new byte[1], 0, 1) == 0;
                    }
                }).ToArray());
            }
        }

        /// <summary>
        /// Connects a peer the way the program does: the host given is the one 020 names, and the
        /// setting sends it to the local relay.
        /// </summary>
        private static MirPeer ConnectPeer(string name)
        {
            var peer = new MirPeer(name);
            var connected = new ManualResetEvent(false);
            // The handler is attached before Connect so an early OnConnect is not missed.
            peer.OnConnect += (sender, args) => connected.Set();
            peer.Connect("mir.vendor.example");
            if (!connected.WaitOne(5000)) throw new TimeoutException("O peer não foi registrado no relay.");
            return peer;
        }

        private static byte[] ReadExactly(Stream stream, int length)
        {
            stream.ReadTimeout = 5000;
            var buffer = new byte[length];
            var read = 0;
            // Read may return fewer bytes than asked, so it loops. A return of 0 ends the loop and
            // only the bytes read come back. The 5 s ReadTimeout turns a stall into an exception.
            while (read < length)
            {
                var count = stream.Read(buffer, read, length - read);
                if (count == 0) break;
                read += count;
            }
            return buffer.Take(read).ToArray();
        }

        /// <summary>
        /// A local end point behind the far peer: sends back what it receives, for one connection.
        /// </summary>
        private class EchoServer : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

            public EchoServer()
            {
                _listener.Start();
                Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
                // A background thread, so a connection that is never accepted does not keep the
                // test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get; private set; }

            public ManualResetEvent Closed { get; } = new ManualResetEvent(false);

            private void Serve()
            {
                try
                {
                    // Serves exactly one connection. When Dispose stops the listener, a waiting
                    // Accept fails, and the catch ends the thread with Closed still unset.
                    using (var client = _listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var buffer = new byte[8192];
                        int count;
                        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                            stream.Write(buffer, 0, count);
                    }
                    Closed.Set();
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }
    }
}
