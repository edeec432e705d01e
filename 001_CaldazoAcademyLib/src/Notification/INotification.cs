/*
 * Contract for a notification that sends itself through an argument-free Send call.
 */
namespace Caldazo.Academy.Lib.Notification
{
    public interface INotification
    {
        void Send();
    }
}
