/*
 * Prepares an HttpWebRequest in place for long transfers: HTTP/1.0, no keep-alive, and a one-hour
 * timeout, applied before the caller sends it.
 */
using System;
using System.Net;
using UpdateClient;

namespace UpdateClient.Proxy
{
    public class HttpWebRequestConfigurator
    {
        private static readonly Version DEFAULT_VERSION = HttpVersion.Version10;

        public static void ConfigureHttpWebRequest(HttpWebRequest httpWebRequest)
        {
            httpWebRequest.ProtocolVersion = DEFAULT_VERSION;
            httpWebRequest.KeepAlive = false;
            httpWebRequest.Timeout = 3600000; //! 1 Hora
        }
    }
}
