using System;
using System.Web;

namespace ControlsLib.WebControls
{
    public class HttpUtil
    {
        /// <summary>
        /// The address of the running web application, ending in "/", e.g.
        /// "http://host/ore/" for a request to http://host/ore/Store/Page.aspx; pages add relative
        /// paths to it. Outside a web request there is no application and it throws.
        /// </summary>
        public static string GetApplicationUrl()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                throw new InvalidOperationException("No web request is running.");
            HttpRequest request = context.Request;
            return request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath.TrimEnd('/') + "/";
        }
    }
}
