/*
 * Contract for an object wrapping one Socket that can be read, errored and closed.
 */
using System.Net.Sockets;

namespace Caldazo.Mir.Shared.Lib.Net.Interfaces
{
    public interface ISocketHandler
    {
        bool Enabled { get; }
        Socket Socket { get; }
        bool IsListener { get; }
        void Read();
        void Error();
        void Close();
    }
}
