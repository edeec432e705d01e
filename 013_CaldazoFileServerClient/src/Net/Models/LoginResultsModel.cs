/*
 * Login reply with a success flag and a hash string, both plain settable properties shaped for
 * JSON deserialization.
 */
namespace Caldazo.FileServer.Client.Net.Models
{
    public class LoginResultsModel
    {
        private string _hash;
        private bool _success;

        public string Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
    }
}
