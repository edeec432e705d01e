/*
 * Contract for queuing outgoing messages, either fire-and-forget or with a typed response
 * callback.
 */
namespace Caldazo.Mir.Shared.Lib.Net.Interfaces
{
    using System;

    public interface ITransactionQueue
    {
        void EnqueueMessageWithResponse<TResponse>(object message, Action<TResponse> onReceiveCallback, Action<Exception> onException = null);

        void EnqueueMessage(object message);
    }
}
