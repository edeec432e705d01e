/*
 * Each service instance builds its own WebChannel on APIConstants.BASE_URI, so headers set on one
 * service do not reach another.
 */
using Caldazo.FileServer.Client.Net;

namespace Caldazo.FileServer.Client.Services
{
    public class WebChannelService
    {
        private readonly WebChannel _channel;

        protected WebChannelService()
        {
            _channel = new WebChannel(APIConstants.BASE_URI);
        }

        protected WebChannel Channel
        {
            get { return _channel; }
        }
    }
}
