/*
 * Implements IRemoteDatabaseCallback with a parameterless Test method whose body is empty.
 */
namespace Caldazo.Academy.Lib.Remote
{
    public class RemoteDatabaseCallback : IRemoteDatabaseCallback
    {
        public void Test()
        {
        }
    }
}
