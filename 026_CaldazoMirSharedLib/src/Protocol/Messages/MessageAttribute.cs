using System;

namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Names the operation code a message class travels under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MessageAttribute : Attribute
    {
        public MessageAttribute(Operations operation)
        {
            Operation = operation;
        }

        public Operations Operation { get; private set; }
    }
}
