/*
 * Handles a message object within a context derived from MessageContextBase.
 */
namespace Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager
{
    public interface IMessageProcessor<TContext> where TContext : MessageContextBase
    {
        void Process(TContext context, object message);
    }
}
