using System;
using System.Linq;

namespace Caldazo.Timeline.Api.Net.Exceptions
{
    /// <summary>
    /// It's a exception based in responses from the API calls
    /// </summary>
    public class WebChannelException : Exception
    {

        /// <summary>
        /// The code and message are accepted but not stored or passed to the base Exception.
        /// </summary>
        public WebChannelException(int errorCode, string errorMessage)
        { }

    }
}
