/*
 * Reply shape for a user-creation call: a success flag plus an error message, both plain settable
 * properties suited to JSON deserialization.
 */
namespace Caldazo.FileServer.Client.Net.Models
{
    public class CreateUserResultsModel
    {
        private bool _success;
        private string _errorMessage;

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }
}
