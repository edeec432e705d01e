using System;

namespace TalnoZa.IntelliText
{
    /// <summary>
    /// Exceptions handling class, raised during a search.
    /// </summary>
    public class IntelliTextException : Exception
    {
        /// <summary>
        /// Create a new IntelliTextException.
        /// </summary>
        public IntelliTextException()
            : base()
        {
        }
    }
}
