using System;

namespace Caldazo.Mir.Shared.Lib.Net.Exceptions
{
    /// <summary>
    /// Handed to the onException callback of a request whose response never came: it timed out, or
    /// the channel closed first.
    /// </summary>
    [Serializable]
    public class TransactionFailedException : Exception
    {
        public TransactionFailedException(string message)
            : base(message)
        {
        }
    }
}
