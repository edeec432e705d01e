using System;

namespace Caldazo.Timeline.Api {
    public class ApiConstants
    {
        /// <summary>
        /// Base for every relative path the services resolve; the trailing slash keeps the last
        /// path segment when relative URIs are joined.
        /// </summary>
        public const String BASE_URL = "https://api-host.example/";

        /// <summary>
        /// The address the services use: the environment variable CALDAZO_TIMELINE_URL when it is
        /// set (for example http://127.0.0.1:8080/), else BASE_URL.
        /// </summary>
        public static String BaseUrl
        {
            get { return Environment.GetEnvironmentVariable("CALDAZO_TIMELINE_URL") ?? BASE_URL; }
        }
    }
}
