/*
 * Exception thrown by WebChannel.DealWithCommException, carrying an HTTP status code, or -1 for
 * other failures, plus a message that may be empty; the text lives only in ErrorMessage because
 * the base constructor receives none.
 */
using System;

namespace Caldazo.FileServer.Client.Net
{
    public class WebChannelCommunicationException : InvalidOperationException
    {
        private readonly int _errorCode;
        private readonly string _errorMessage;

        public WebChannelCommunicationException(int errorCode, string errorMessage)
        {
            _errorCode = errorCode;
            _errorMessage = errorMessage;
        }

        public int ErrorCode
        {
            get { return _errorCode; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
    }
}
