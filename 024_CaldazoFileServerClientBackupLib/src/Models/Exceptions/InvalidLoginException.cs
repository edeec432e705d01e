using System;

namespace Caldazo.FileServer.Client.Backup.Lib.Models.Exceptions
{
    /// <summary>
    /// The server refused the email and password given.
    /// </summary>
    public class InvalidLoginException : Exception
    {
        public InvalidLoginException() : base("Email ou senha inválido")
        {
        }
    }
}
