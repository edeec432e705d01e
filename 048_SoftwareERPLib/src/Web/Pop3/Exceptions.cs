/*
 * Two POP3 exceptions, for connect and login failures, share one layout: the one-string
 * constructor keeps its text in a private field that ToString returns, while the two-argument
 * constructor passes message and inner exception to the base class.
 */
using System;
namespace SoftwareERP.Lib.Web.Pop3 
{
    public class Pop3ConnectException : System.Exception
    {
    	private string m_exceptionString;
        public Pop3ConnectException()
        {
            m_exceptionString = null;
        }
        public Pop3ConnectException(string exceptionString)
        {
          	m_exceptionString = exceptionString;
        }
        /// <summary>
        /// Leaves the field unset, so this text is reachable through Message, not ToString.
        /// </summary>
        public Pop3ConnectException(string exceptionString, System.Exception ex)
          	: base(exceptionString, ex)
        {
        }
        public override string ToString()
        {
        	return m_exceptionString;
        }
    }

    public class Pop3LoginException : System.Exception
    {
        private string m_exceptionString;
        public Pop3LoginException()
        {
            m_exceptionString = null;
        }
        /// <summary>
        /// The text is not passed to the base, so Message keeps the default.
        /// </summary>
        public Pop3LoginException(string exceptionString)
        {
          	m_exceptionString = exceptionString;
        }
        public Pop3LoginException(string exceptionString, System.Exception ex)
          	: base(exceptionString, ex)
        {
        }
        public override string ToString()
        {
        	return m_exceptionString;
        }
    }
}
