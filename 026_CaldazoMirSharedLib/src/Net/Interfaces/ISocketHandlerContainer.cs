/*
 * Registry of socket handlers, looked up by the Socket each one wraps.
 */
namespace Caldazo.Mir.Shared.Lib.Net.Interfaces
{
    using System.Collections;
    using System.Net.Sockets;

    public interface ISocketHandlerContainer
    {
        ISocketHandler this[Socket socket] { get; }

        void Attach(ISocketHandler socketHandler);

        void Dettach(ISocketHandler socketHandler);

        /// <summary>
        /// Returns a non-generic IList, so callers must cast its elements.
        /// </summary>
        IList GetEnabled();

        int Count();
    }
}
