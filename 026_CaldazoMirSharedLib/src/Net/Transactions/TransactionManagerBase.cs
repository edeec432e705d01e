using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Caldazo.Mir.Shared.Lib.Net.Exceptions;
using Caldazo.Mir.Shared.Lib.Net.Interfaces;
using Caldazo.Mir.Shared.Lib.Protocol;
using Caldazo.Mir.Shared.Lib.Protocol.Messages;
using Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager;
using Caldazo.Mir.Shared.Lib.Utils;

namespace Caldazo.Mir.Shared.Lib.Net.Transactions
{
    /// <summary>
    /// One end of a Mir channel over a TCP socket. Messages are framed by MessageSerializer. Every
    /// request gets a new transaction id; its response carries the same id back and goes to the
    /// callback given with the request. Requests from the other side go to the processors
    /// registered in MessageProcessorManager, with a context made by CreateContext.
    /// Read is called by the sockets pool when the socket has bytes.
    /// </summary>
    public abstract class TransactionManagerBase<TContext> : ITransactionQueue, ISocketHandler, IDisposable
        where TContext : MessageContextBase
    {
        /// <summary>
        /// Without bytes from the other side for this long, OnIdleTimeout runs.
        /// </summary>
        public static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// A request without a response for this long fails with TransactionFailedException.
        /// </summary>
        public static readonly TimeSpan ResponseTimeout = TimeSpan.FromSeconds(30);

        private class PendingTransaction
        {
            public Action<object> OnResponse;
            public Action<Exception> OnException;
            public DateTime SentAt;
        }

        /// <summary>
        /// This map is shared by senders, the reading thread and the timer, and is always touched
        /// under lock(_pending).
        /// </summary>
        private readonly Dictionary<ulong, PendingTransaction> _pending = new Dictionary<ulong, PendingTransaction>();
        /// <summary>
        /// Keeps frames from concurrent senders from interleaving on the socket.
        /// </summary>
        private readonly object _sendLock = new object();
        private readonly Timer _timer;
        /// <summary>
        /// Holds the bytes of an incomplete frame between Reads.
        /// </summary>
        private byte[] _received = new byte[0];
        private long _lastTransactionId;
        /// <summary>
        /// Starts at construction time, so the idle check does not fire at once.
        /// </summary>
        private DateTime _lastReceived = DateTime.UtcNow;
        private bool _isDisposed;

        protected TransactionManagerBase(Socket socket)
        {
            if (socket == null) throw new ArgumentNullException("socket");

            Socket = socket;
            MessageProcessorManager = new MessageProcessorManager<TContext>();
            // The check runs every second, so a request can fail up to about a second past
            // ResponseTimeout: one sent at t=0 fails between 30 and 31 s.
            _timer = new Timer(state => IgnoreException.ActionWithTrace("Verificação de transações", CheckTimeouts), null, 1000, 1000);
        }

        public Socket Socket { get; private set; }

        protected MessageProcessorManager<TContext> MessageProcessorManager { get; private set; }

        protected abstract TContext CreateContext(Socket socket, ulong transactionId);

        protected virtual void OnIdleTimeout()
        {
        }

        #region ITransactionQueue
        public void EnqueueMessageWithResponse<TResponse>(object message, Action<TResponse> onReceiveCallback, Action<Exception> onException = null)
        {
            var transactionId = NewTransactionId();
            // The entry is registered before sending, so a response that arrives before Send
            // returns still finds it.
            lock (_pending)
            {
                _pending[transactionId] = new PendingTransaction
                {
                    OnResponse = response => onReceiveCallback((TResponse)response),
                    OnException = onException,
                    SentAt = DateTime.UtcNow
                };
            }

            try
            {
                Send(message, transactionId);
            }
            catch (Exception ex)
            {
                // A send failure goes to onException, not to the caller.
                Fail(transactionId, ex);
            }
        }

        public void EnqueueMessage(object message)
        {
            // No entry is kept, so any response to this message is dropped.
            Send(message, NewTransactionId());
        }
        #endregion

        /// <summary>
        /// Sends the response to the request that came with transactionId.
        /// </summary>
        public void EnqueueMessageResponse(object message, ulong transactionId)
        {
            Send(message, transactionId);
        }

        private ulong NewTransactionId()
        {
            return (ulong)Interlocked.Increment(ref _lastTransactionId);
        }

        private void Send(object message, ulong transactionId)
        {
            var frame = MessageSerializer.Serialize(message, transactionId);
            lock (_sendLock)
            {
                var sent = 0;
                // Socket.Send may send fewer bytes than asked, so this loops until the whole frame
                // is out.
                while (sent < frame.Length)
                    sent += Socket.Send(frame, sent, frame.Length - sent, SocketFlags.None);
            }
        }

        #region ISocketHandler
        public bool Enabled
        {
            get { return !_isDisposed && Socket.Connected; }
        }

        public bool IsListener
        {
            get { return false; }
        }

        public void Read()
        {
            // Reads at least one byte, because Receive into an empty buffer returns 0, which would
            // look like a close.
            var buffer = new byte[Math.Max(Socket.Available, 1)];
            var count = Socket.Receive(buffer);
            if (count == 0)
            {
                // The other side closed the connection.
                Close();
                return;
            }

            _lastReceived = DateTime.UtcNow;

            // Leftover bytes come first, then the new ones: 3 kept + 10 read gives 13.
            var data = new byte[_received.Length + count];
            Buffer.BlockCopy(_received, 0, data, 0, _received.Length);
            Buffer.BlockCopy(buffer, 0, data, _received.Length, count);

            var offset = 0;
            while (data.Length - offset >= 4)
            {
                // Each frame is a 4-byte length (BitConverter, machine byte order) and then that
                // many bytes. A length of 20 needs 24 bytes; with fewer, the loop waits for the
                // next Read.
                var length = BitConverter.ToInt32(data, offset);
                if (data.Length - offset - 4 < length) break;

                Operations operation;
                ulong transactionId;
                var message = MessageSerializer.Deserialize(data, offset, out operation, out transactionId);
                offset += 4 + length;

                // A failing message is traced and the rest of the buffer is still handled.
                IgnoreException.ActionWithTrace("Processamento da mensagem " + operation, () => Dispatch(message, operation, transactionId));
            }

            _received = new byte[data.Length - offset];
            Buffer.BlockCopy(data, offset, _received, 0, _received.Length);
        }

        public void Error()
        {
            Close();
        }

        public void Close()
        {
            Dispose();
        }
        #endregion

        private void Dispatch(object message, Operations operation, ulong transactionId)
        {
            if (!MessageSerializer.IsResponse(operation))
            {
                // A request gets a context with its transactionId, so the reply can go back
                // through EnqueueMessageResponse.
                MessageProcessorManager.Process(CreateContext(Socket, transactionId), message);
                return;
            }

            PendingTransaction pending;
            lock (_pending)
            {
                // Removing under the lock makes the response and a timeout exclusive: whichever
                // comes first wins, and a late response is dropped.
                if (_pending.TryGetValue(transactionId, out pending))
                    _pending.Remove(transactionId);
            }

            if (pending != null)
                pending.OnResponse(message);
        }

        private void CheckTimeouts()
        {
            var now = DateTime.UtcNow;
            List<ulong> expired;
            lock (_pending)
                expired = _pending.Where(p => now - p.Value.SentAt > ResponseTimeout).Select(p => p.Key).ToList();

            foreach (var transactionId in expired)
                Fail(transactionId, new TransactionFailedException("Tempo esgotado aguardando a resposta."));

            if (!_isDisposed && Socket.Connected && now - _lastReceived > IdleTimeout)
            {
                // The reset makes OnIdleTimeout run once per 30 s of silence, not every second.
                _lastReceived = now;
                OnIdleTimeout();
            }
        }

        private void Fail(ulong transactionId, Exception exception)
        {
            PendingTransaction pending;
            lock (_pending)
            {
                // Unknown or already finished ids are ignored, so a second Fail does nothing.
                if (!_pending.TryGetValue(transactionId, out pending)) return;
                _pending.Remove(transactionId);
            }

            if (pending.OnException != null)
                IgnoreException.ActionWithTrace("Falha da transação", () => pending.OnException(exception));
        }

        #region .Net Dispose pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || _isDisposed) return;
            _isDisposed = true;

            // The timer goes first so no new checks are scheduled.
            IgnoreException.Action("Dispose do timer", () => _timer.Dispose());
            IgnoreException.Action("Shutdown do Socket", () => Socket.Shutdown(SocketShutdown.Both));
            IgnoreException.Action("Close do Socket", () => Socket.Close());

            List<ulong> pending;
            lock (_pending)
                pending = _pending.Keys.ToList();
            // Requests still waiting fail with "O canal foi fechado.", so their callers hear back.
            foreach (var transactionId in pending)
                Fail(transactionId, new TransactionFailedException("O canal foi fechado."));
        }
        #endregion
    }
}
