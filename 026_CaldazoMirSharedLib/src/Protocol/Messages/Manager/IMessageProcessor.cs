namespace Caldazo.Mir.Shared.Lib.Protocol.Messages.Manager
{
    /// <summary>
    /// TContext must derive from MessageContextBase.
    /// </summary>
    interface IMessageProcessor<TContext> where TContext : MessageContextBase
    {
        void Process(TContext context, object message);
    }
}
