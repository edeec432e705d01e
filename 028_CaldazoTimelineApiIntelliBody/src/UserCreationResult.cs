/*
 * Reports a user-creation outcome as a success flag, a ResultCodes value and two strings. Success
 * and Code are set only through the constructor, while Hash and Sig stay publicly settable.
 */
using System.Web;

namespace Caldazo.Timeline.Api.IntelliBody
{
    public class UserCreationResult
    {
        public enum ResultCodes
        {
            /// <summary>
            /// As the first member, None is the enum's default (zero) value.
            /// </summary>
            None,
            UserAlreadyExists,
            UserDeactivated,
            Error
        }

        public UserCreationResult(bool success, ResultCodes code, string hash, string sig)
        {
            Success = success;
            Code = code;
            Hash = hash;
            Sig = sig;
        }


        public bool Success
        {
            get;
            private set;
        }

        public ResultCodes Code
        {
            get;
            private set;
        }

        public string Hash { get; set; }
        public string Sig { get; set; }
    }
}
