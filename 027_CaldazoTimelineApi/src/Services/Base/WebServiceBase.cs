using System;
using System.Linq;
using Caldazo.Timeline.Api.Net;
using System.Diagnostics;

namespace Caldazo.Timeline.Api.Services.Base
{
    /// <summary>
    /// Timeline Api Services Base
    /// </summary>
    public abstract class WebServiceBase
    {

        private readonly WebChannel _channel;

        protected WebServiceBase()
        {
            // Each service instance gets its own channel, so headers such as the user hash are per
            // instance.
            _channel = new WebChannel(new Uri(ApiConstants.BaseUrl));
        }

        /// <summary>
        /// Get the actual web channel
        /// </summary>
        protected WebChannel Channel
        {
            get { return _channel; }
        }

        /// <summary>
        /// Set the actual passport hash inside the channel header
        /// </summary>
        /// <param name="passportHash">Actual hash from user</param>
        public void SetPassportHash(String passportHash)
        {

            // Null is rejected, but an empty or whitespace hash is still set as the header.
            if (passportHash == null)
            {

                Debug.Fail("passportHash == null");

                throw new ArgumentNullException("passportHash");

            }
            
            // Stored in the header bag, so every later request from this service sends it as the
            // "tl_userhash" header.
            Channel.HeaderBag.tl_userhash = passportHash;

        }

    }
}
