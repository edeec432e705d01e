/*
 * Base for API services that stores a user hash in its channel's header bag, so every request this
 * service sends afterwards carries it.
 */
using System;
using System.Diagnostics;

namespace Caldazo.FileServer.Client.Services
{
    public class ServiceBase : WebChannelService
    {
        public void SetUserHash(string userHash)
        {
            if (userHash == null)
            {
                Debug.Fail("userHash == null");
                throw new ArgumentNullException("userHash");
            }
            // The dynamic member name becomes the header name "ib_uhash", and each client created
            // afterwards copies it.
            Channel.HeaderBag.ib_uhash = userHash;
        }

        #region Nested type: ErrorResult

        /// <summary>
        /// Pairs an error code and message, with constants 0 and 1 labelling not-logged-in and
        /// disk-overflow codes.
        /// </summary>
        protected class ErrorResult
        {
            public const int ER_NOT_LOGGED_IN = 0;
            public const int ER_DISK_OVERFLOW = 1;

            private int _errorCode;
            private string _errorMessage;

            public int ErrorCode
            {
                get { return _errorCode; }
                set { _errorCode = value; }
            }
            public string ErrorMessage
            {
                get { return _errorMessage; }
                set { _errorMessage = value; }
            }
        }

        #endregion
    }
}
