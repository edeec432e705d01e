using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager
{
    /// <summary>
    /// Hands each received request to the processor registered for its message type.
    /// </summary>
    public class MessageProcessorManager<TContext> where TContext : MessageContextBase
    {
        private readonly Dictionary<Type, IMessageProcessor<TContext>> _processors = new Dictionary<Type, IMessageProcessor<TContext>>();

        public void Reg<TMessage>(IMessageProcessor<TContext> processor)
        {
            if (processor == null) throw new ArgumentNullException("processor");

            lock (_processors)
                _processors[typeof(TMessage)] = processor;
        }

        /// <summary>
        /// A message with no processor is traced and dropped.
        /// </summary>
        public void Process(TContext context, object message)
        {
            IMessageProcessor<TContext> processor;
            lock (_processors)
                _processors.TryGetValue(message.GetType(), out processor);

            if (processor == null)
            {
                Trace.WriteLine(string.Format("{0}> Mensagem sem processador: {1}", DateTime.Now.Ticks, message.GetType().Name));
                return;
            }

            processor.Process(context, message);
        }
    }
}
