/*
 * Holds the user name, password and server of a POP3 login, together with the two command words
 * used to send the user and password.
 */
namespace SoftwareERP.Lib.Web.Pop3
{
    public class Pop3Credential
    {
        /// <summary>
        /// Fixed command words in login order; the getter returns this array itself, not a copy.
        /// </summary>
        private  string[] m_sendStrings = { "user", "pass" };
        public string[] SendStrings { get { return m_sendStrings; } }

        private string m_user;
        public string User { get { return m_user; } set { m_user = value; } }

        private string m_pass;
        public string Pass { get { return m_pass; } set { m_pass = value; } }

        private string m_server;
        public string Server { get { return m_server; } set { m_server = value; } }


        public Pop3Credential(string user, string pass, string server)
        {
            m_user = user;
            m_pass = pass;
            m_server = server;
        }

        /// <summary>
        /// Leaves every field null until the setters assign them.
        /// </summary>
        public Pop3Credential()
        {
            m_user = null;
            m_pass = null;
            m_server = null;
        }
    }
}
