using System;

namespace Caldazo.Timeline.Api {
    public class ApiConstants
    {
        /// <summary>
        /// Base for every relative path the services resolve; the trailing slash keeps the last
        /// path segment when relative URIs are joined.
        /// </summary>
        public const String BASE_URL = "https://api-host.example/";
    }
}
