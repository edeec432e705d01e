/*
 * Declares one contract member, Terminate, which takes no arguments and returns nothing.
 */
namespace TalnoZa.Dispose
{
    public interface IntelliDisposable
    {
        void Terminate();
    }
}
