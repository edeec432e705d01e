using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Caldazo.Mir.Shared.Lib.Net.Interfaces;
using Caldazo.Mir.Shared.Lib.Utils;

namespace Caldazo.Mir.Shared.Lib.Net
{
    /// <summary>
    /// The sockets of one Mir end (channel, listeners, links). Process waits up to 100 ms for any of
    /// them to become readable and calls its handler: Read when there are bytes or, for a listener,
    /// a connection to accept; Close when the other side closed it; Error on a socket error.
    /// </summary>
    public class SocketsPool : ISocketsPool, ISocketHandlerContainer
    {
        private const int SelectMicroseconds = 100000;

        private readonly Dictionary<Socket, ISocketHandler> _handlers = new Dictionary<Socket, ISocketHandler>();

        public ISocketHandler this[Socket socket]
        {
            get
            {
                lock (_handlers)
                {
                    ISocketHandler handler;
                    _handlers.TryGetValue(socket, out handler);
                    return handler;
                }
            }
        }

        public void Attach(ISocketHandler socketHandler)
        {
            lock (_handlers)
                _handlers[socketHandler.Socket] = socketHandler;
        }

        public void Dettach(ISocketHandler socketHandler)
        {
            lock (_handlers)
            {
                ISocketHandler handler;
                if (_handlers.TryGetValue(socketHandler.Socket, out handler) && handler == socketHandler)
                    _handlers.Remove(socketHandler.Socket);
            }
        }

        public IList GetEnabled()
        {
            lock (_handlers)
                return _handlers.Values.Where(h => h.Enabled).ToList();
        }

        public int Count()
        {
            lock (_handlers)
                return _handlers.Count;
        }

        public void Process()
        {
            var handlers = GetEnabled().Cast<ISocketHandler>().ToList();
            if (handlers.Count == 0)
            {
                Thread.Sleep(SelectMicroseconds / 1000);
                return;
            }

            var readable = handlers.Select(h => h.Socket).ToList();
            var failed = readable.ToList();
            try
            {
                Socket.Select(readable, null, failed, SelectMicroseconds);
            }
            catch (System.ObjectDisposedException)
            {
                // A socket was closed while waiting; its handler leaves the pool on its own.
                return;
            }

            foreach (var socket in failed)
            {
                var handler = this[socket];
                if (handler != null) IgnoreException.ActionWithTrace("Erro no socket", handler.Error);
            }

            foreach (var socket in readable)
            {
                var handler = this[socket];
                if (handler == null) continue;
                IgnoreException.ActionWithTrace("Leitura do socket", () =>
                {
                    if (!handler.IsListener && handler.Socket.Available == 0)
                        Close(handler);
                    else
                        handler.Read();
                });
            }
        }

        public void Close(ISocketHandler socketRunner)
        {
            try
            {
                socketRunner.Close();
            }
            finally
            {
                Dettach(socketRunner);
            }
        }
    }
}
