/*
 * Contract for an object that runs one unit of work when DoProcess is called.
 */
namespace Caldazo.Academy.Lib.Notification
{
    public interface IIdleProcess
    {
        void DoProcess();
    }
}
