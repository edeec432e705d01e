/*
 * An exception type that carries only a message.
 */
namespace Caldazo.Timeline.Api.Services
{
    public class AddEventErrorException : System.Exception
    {
        /// <summary>
        /// The message is passed unchanged to System.Exception.
        /// </summary>
        public AddEventErrorException(string message)
            : base(message)
        {

        }
    }
}
