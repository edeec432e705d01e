using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Caldazo.Mir.Shared.Lib.Extensions;

namespace Caldazo.Mir.Shared.Lib.Protocol.Messages
{
    /// <summary>
    /// Frame on the wire (little endian): int32 length of the rest, int32 operation, uint64
    /// transaction id, then the message's public properties in the ordinal order of their names
    /// (string as BinaryWriter writes it, byte[] as int32 length and bytes, int, ulong, bool).
    /// </summary>
    public static class MessageSerializer
    {
        /// <summary>
        /// Length prefix, operation and transaction id: 16 bytes before the first property.
        /// </summary>
        public const int HeaderLength = 4 + 4 + 8;

        private static readonly Dictionary<Operations, Type> _typesByOperation = new Dictionary<Operations, Type>();
        private static readonly Dictionary<Type, Operations> _operationsByType = new Dictionary<Type, Operations>();

        static MessageSerializer()
        {
            // Every type of this assembly that carries a MessageAttribute, nested ones included;
            // if two claim one operation, the last one seen wins.
            foreach (var type in typeof(MessageSerializer).Assembly.GetTypes())
            {
                var attribute = type.GetAttribute<MessageAttribute>(false);
                if (attribute == null) continue;
                _typesByOperation[attribute.Operation] = type;
                _operationsByType[type] = attribute.Operation;
            }
        }

        /// <summary>
        /// Responses are the operations named "...Response"; they go to the request that waits for
        /// them, the others to a processor.
        /// </summary>
        public static bool IsResponse(Operations operation)
        {
            // Goes by the enum name, so renaming an operation changes whether its frames count as
            // responses.
            return operation.ToString().EndsWith("Response", StringComparison.Ordinal);
        }

        public static byte[] Serialize(object message, ulong transactionId)
        {
            Operations operation;
            if (!_operationsByType.TryGetValue(message.GetType(), out operation))
                throw new ArgumentException(string.Format("Tipo de mensagem desconhecido: {0}", message.GetType().Name));

            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // Room for the length, filled in once the whole frame is known.
            writer.Write(0);
            writer.Write((int)operation);
            writer.Write(transactionId);

            // Both ends must list the same properties in the same order; adding, renaming or
            // retyping one changes the frame for every peer.
            foreach (var property in PropertiesOf(message.GetType()))
            {
                var value = property.GetValue(message, null);
                var type = property.PropertyType;
                // A null string or byte array goes out empty and comes back as "" or an empty
                // array, never as null.
                if (type == typeof(string)) writer.Write((string)value ?? "");
                else if (type == typeof(byte[]))
                {
                    var bytes = (byte[])value ?? new byte[0];
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
                else if (type == typeof(int)) writer.Write((int)value);
                else if (type == typeof(ulong)) writer.Write((ulong)value);
                else if (type == typeof(bool)) writer.Write((bool)value);
                else throw new NotSupportedException(property.Name);
            }

            writer.Flush();
            var frame = stream.ToArray();
            // The prefix counts only what follows it: a 30-byte frame carries 26.
            BitConverter.GetBytes(frame.Length - 4).CopyTo(frame, 0);
            return frame;
        }

        /// <summary>
        /// Reads the frame that starts at offset (its length prefix included).
        /// </summary>
        public static object Deserialize(byte[] buffer, int offset, out Operations operation, out ulong transactionId)
        {
            // The buffer must hold all length bytes from offset + 4, or the MemoryStream
            // constructor throws.
            var length = BitConverter.ToInt32(buffer, offset);
            var reader = new BinaryReader(new MemoryStream(buffer, offset + 4, length));
            operation = (Operations)reader.ReadInt32();
            transactionId = reader.ReadUInt64();

            Type messageType;
            if (!_typesByOperation.TryGetValue(operation, out messageType))
                throw new InvalidDataException(string.Format("Operação desconhecida: {0}", (int)operation));

            // Needs a public parameterless constructor.
            var message = Activator.CreateInstance(messageType);
            foreach (var property in PropertiesOf(messageType))
            {
                var type = property.PropertyType;
                object value;
                // Reads in the same order and formats as Serialize writes; a short frame can end
                // in EndOfStreamException.
                if (type == typeof(string)) value = reader.ReadString();
                else if (type == typeof(byte[])) value = reader.ReadBytes(reader.ReadInt32());
                else if (type == typeof(int)) value = reader.ReadInt32();
                else if (type == typeof(ulong)) value = reader.ReadUInt64();
                else if (type == typeof(bool)) value = reader.ReadBoolean();
                else throw new NotSupportedException(property.Name);
                property.SetValue(message, value, null);
            }

            return message;
        }

        private static IEnumerable<PropertyInfo> PropertiesOf(Type type)
        {
            // Ordinal order by name, since reflection gives properties in no guaranteed order and
            // culture must not change it.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite)
                .OrderBy(p => p.Name, StringComparer.Ordinal);
        }
    }
}
