using System;
using System.Data;

namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
    /// <summary>
    /// A database failure that DataObject could not recover. It carries the command that failed
    /// (null where the operation does not keep it) and the original error as InnerException.
    /// </summary>
    public class DataObjectException : Exception
    {
        public DataObjectException(IDbCommand command, Exception innerException)
            : base(innerException.Message + (command != null ? "\nSQL: " + command.CommandText : ""), innerException)
        {
            Command = command;
        }

        public IDbCommand Command { get; private set; }
    }
}
