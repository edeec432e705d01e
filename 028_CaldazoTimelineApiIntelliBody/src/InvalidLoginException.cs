/*
 * Raised by Login when no passport hash comes back; the message includes the email.
 */
using System;

namespace Caldazo.Timeline.Api.IntelliBody
{
	public class InvalidLoginException : Exception
	{
		const string _MSG_FORMAT = "Login inválido para o email '{0}'";

		public InvalidLoginException(string email) : base(string.Format(_MSG_FORMAT, email)) {}
	}
}
