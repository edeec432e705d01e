/*
 * Exception type for web user errors that carries only a message.
 */
using System;

namespace Caldazo.Web.User
{
    public class WebUserException : Exception
    {
        public WebUserException(string message) : base(message)
        {

        }
    }
}
