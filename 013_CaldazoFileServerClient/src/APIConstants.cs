using System;

namespace Caldazo.FileServer.Client
{
    public class APIConstants
    {
        internal const string BASE_ADDR = "https://backup.fileserver.example/";

        public APIConstants()
        {
        }

        internal static readonly Uri BASE_URI = new Uri(BASE_ADDR);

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
