/*
 * Drives socket handlers through Process and closes one on request.
 */
namespace Caldazo.Mir.Shared.Lib.Net.Interfaces
{
    public interface ISocketsPool
    {
        void Process();
        void Close(ISocketHandler socketRunner);
    }
}
