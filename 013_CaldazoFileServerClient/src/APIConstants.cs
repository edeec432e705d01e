using System;

namespace Caldazo.FileServer.Client
{
    public class APIConstants
    {
        internal const string BASE_ADDR = "https://backup.fileserver.example/";

        public APIConstants()
        {
        }

        // The environment variable CALDAZO_FILESERVER_URL, when set, points the client at another
        // server (e.g. http://127.0.0.1:8081/); otherwise BASE_ADDR is used.
        internal static readonly Uri BASE_URI = new Uri(Environment.GetEnvironmentVariable("CALDAZO_FILESERVER_URL") ?? BASE_ADDR);

        #region Nested type: CustomStatusCodes

        internal class CustomStatusCodes
        {
            /// <summary>
            /// Status 432 is reported as a full virtual disk; the code lies outside the standard
            /// HTTP range, so it is matched by number.
            /// </summary>
            public const int DISK_FULL = 432;
            /// <summary>
            /// Status 433 is reported as a failed login.
            /// </summary>
            public const int HASH_AUTH_ERROR = 433;
        }

        #endregion
    }
}
